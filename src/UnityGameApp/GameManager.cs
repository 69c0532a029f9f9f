/*
 * A singleton that lives across scenes. It signs in to Play Games, starts analytics, loads saved
 * settings and starts the promo-settings download, and then moves between scenes as the game
 * advances. Update polls until the promo provider has settings, then creates the ad controller
 * once. It also forwards exceptions caught by the log callback to analytics from the main loop.
 * Level progress flows through GameScore and into GameSettings. Callers of ShowAds poll AdClosed,
 * which ShowAds clears and which the ad events or the offline path set again.
 */
using System;
using System.IO;
using System.Net;
using Assets.Scripts.Common;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityGameApp
{
    public class GameManager : MonoBehaviour
    {
        public const string PACKAGE_NAME = "com.example.princessway";

        /// <summary>
        /// Set by the first GameManager to wake; other scripts reach the score, the settings and
        /// the scene methods through it.
        /// </summary>
        public static GameManager instance = null;

        public GameSettings Settings;
        public GameScore Score;
        public GameState State;
        /// <summary>
        /// Read when PromoSettingsProvider and PromoItem build file paths, so it must be set before
        /// either is created.
        /// </summary>
        public static DirectoryInfo FILE_PATH;
        private PromoSettingsProvider _promoSettingsProvider;

        public GameObject GAv4;
        GoogleAnalyticsV4 tracker = null;
        /// <summary>
        /// Written by the log callback and read and cleared by Update. A second exception arriving
        /// before the next frame overwrites the first.
        /// </summary>
        private string exceptionMsg = null;


        private bool _adsInit = false;
        private IAdvertisementController _advertisementController;
        private bool ADS_ENABLED = true;

        void Awake()
        {
            // This runs before the duplicate check, so even an instance about to be destroyed sets
            // it.
            FILE_PATH = new DirectoryInfo(Application.persistentDataPath);

            if (instance == null)
            {
                instance = this;
            }
            else if (instance != this)
            {
                // A duplicate is destroyed and initialises nothing.
                Destroy(gameObject);
                return;
            }

            // Keeps this object, together with its GameSettings and GameScore components, alive
            // across LoadScene calls.
            DontDestroyOnLoad(gameObject);
            // After this, WebRequest.Create for http URIs goes through HttpRequestCreator.
            WebRequest.RegisterPrefix("http", new HttpRequestCreator());
            InitAnalitics();
            // Settings and Score must be fetched before InitGame, which calls
            // Settings.LoadSetting.
            Settings = GetComponent<GameSettings>();
            Score = GetComponent<GameScore>();
            InitPromoSettings();
            InitGame();
        }

        private void InitAnalitics()
        {
            try
            {
                GooglePlayGames.PlayGamesPlatform.Activate();
                // The sign-in result is ignored; play continues whether or not it succeeds.
                Social.localUser.Authenticate((bool success) => { });

                tracker = GAv4.GetComponent<GoogleAnalyticsV4>();
                // Sends every Unity log message to HandleException, which keeps only exceptions.
                Application.RegisterLogCallback(HandleException);
            }
            catch (Exception)
            {

            }
        }

        void HandleException(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
            {
                // Only the stack trace is stored, not the condition text.
                exceptionMsg = stackTrace;
            }
        }

        public void InitPromoSettings()
        {
            try
            {
                _promoSettingsProvider = new PromoSettingsProvider(PACKAGE_NAME);
                // The download runs asynchronously, so Settings is usually still null when this
                // returns; Update waits for it.
                _promoSettingsProvider.DownloadSettingFile();
            }
            catch (Exception)
            {
                _promoSettingsProvider.SetDefaultSettings();
            }
        }

        private void InitGame()
        {
            Settings.LoadSetting();
        }

        private void Update()
        {
            if (exceptionMsg != null)
            {
                TrackException();
                exceptionMsg = null;
            }

            // Checked every frame until settings exist. The flag is set before InitAds so that the
            // controller is created exactly once.
            if (_adsInit == false && _promoSettingsProvider.Settings != null)
            {
                _adsInit = true;
                InitAds();
            }
        }

        public void InitAds()
        {
            // The controller is created even offline, but only requested online, so a later
            // ShowAds may find nothing cached; its handlers are attached either way, so that
            // ShowAds still hears it close.
            _advertisementController = AdvertisementManager.CreateController(_promoSettingsProvider.Settings.AdNetwork);
            _advertisementController.AdClosed += InterstitialClosed;
            _advertisementController.AdFailedToLoad += InterstitialAdFailedToLoad;

            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                if (ADS_ENABLED == true)
                {
                    _advertisementController.RequestInterstitial();
                }
            }
        }

        /// <summary>
        /// A load failure is treated like a close, so a caller polling AdClosed moves on.
        /// </summary>
        private void InterstitialAdFailedToLoad(object sender, EventArgs e)
        {
            AdClosed = true;
        }

        /// <summary>
        /// ShowAds sets this to false; it becomes true when the ad closes, fails to load, or cannot
        /// be shown.
        /// </summary>
        public bool AdClosed { get; private set; }

        private void InterstitialClosed(object sender, EventArgs e)
        {
            AdClosed = true;
        }

        public void ShowAds(string screen)
        {
            AdClosed = false;
            // When offline, no ad is tried and AdClosed is set at once.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                if (ADS_ENABLED == true)
                {
                    TrackEvent("ShowAds", screen);

                    // The controller is null until Update has run InitAds, so an early call counts
                    // as already closed.
                    if (_advertisementController != null)
                    {
                        _advertisementController.ShowInterstitial();
                    }
                    else
                    {
                        AdClosed = true;
                    }
                }
            }
            else
            {
                AdClosed = true;
            }
        }
                

        private void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }

        public void Pause()
        {
        }

        public void Menu()
        {
            State = GameState.Settings;
            TrackViewScreen("Menu");
            LoadScene(Screens.Settings);
        }

        public void EndGame()
        {
            State = GameState.EndGame;
            LoadScene(Screens.EndGame);
        }

        public void Resume()
        {
        }

        public void GameOver()
        {
            // Reset puts lives back to full, clears points and returns the level to 1 before the
            // game-over scene loads.
            State = GameState.GameOver;
            Score.Reset();
            LoadScene(Screens.GameOver);
        }

        public void SelectLevel()
        {
            LoadScene(Screens.SelectLevel);
        }



        public void LevelUp()
        {
            // IncreaseLevel stores the stars for the finished level first, so LastLevel and
            // MaxLevel below see the new level number.
            Score.IncreaseLevel();
            Settings.LastLevel = Score.Level;
            // MaxLevel only grows. Its setter writes it to PlayerPrefs straight away.
            if (Settings.MaxLevel < Score.Level)
            {
                Settings.MaxLevel = Score.Level;
            }


            NextLevel();
        }

        public void NextLevel()
        {
            TrackEvent("Level " + Score.Level, "Level " + Score.Level);
            TrackViewScreen(String.Format("Level {0}", Score.Level));
            LoadScene(Screens.NextLevel);
        }

        public void PlayGame()
        {
            State = GameState.NotStart;
            Score.LevelPoints = 0;
            TrackEvent("Level " + Score.Level, "Level " + Score.Level);
            
            // Restores normal time in case an earlier screen had stopped it.
            Time.timeScale = 1;
            // The scene repeats every five levels. For example, level 7 gives 2 and loads Desert,
            // and level 10 gives 0 and loads Water.
            var level = Score.Level % 5;
            if (level == 1)
            {
                LoadScene("Forest");
            }
            if (level == 2)
            {
                LoadScene("Desert");
            }
            if (level == 3)
            {
                LoadScene("Vulcano");
            }
            if (level == 4)
            {
                LoadScene("Snow");
            }
            if (level == 0)
            {
                LoadScene("Water");
            }
        }

        /// <summary>
        /// Restarts the game.
        /// </summary>
        public void RestartGame()
        {
            Score.Reset();
            // This overrides the level 1 set by Reset, so a restart resumes at the last level
            // reached, with full lives and zero points.
            Score.Level = Settings.LastLevel;
            PlayGame();
        }

        public void ShowLeaderBoard()
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(GameConstants.leaderboard_leader_board);
        }

        public void RateApp()
        {
            TrackEvent("RateApp", "RateApp");

            Application.OpenURL(string.Format("market://details?id={0}", PACKAGE_NAME));
        }

        private void OnDestroy()
        {
            // Null on destroyed duplicates and before InitAds has run.
            if (_advertisementController != null)
            {
                _advertisementController.DestroyInterstitial();
            }
        }

        public void Exit()
        {
            Application.Quit();
        }

        /// <summary>
        /// Module for PromoGame, Advertisement provider.
        /// </summary>
        public ApplicationSettings ApplicationSettings
        {
            get
            {
                // Null until the promo provider has either parsed its settings or fallen back to
                // defaults.
                return _promoSettingsProvider.Settings;
            }
        }

        public void AddToLog(string message)
        {

        }

        public void TrackEvent(string category, string action)
        {
            if (tracker != null)
            {
                tracker.LogEvent(new EventHitBuilder()
                         .SetEventCategory(category)
                         .SetEventAction(action));
            }
        }

        public void TrackViewScreen(string screenName)
        {
            if (tracker != null)
            {
                tracker.LogScreen(new AppViewHitBuilder()
                     .SetScreenName(screenName));
            }
        }

        public void TrackException(string threadName, System.Exception e)
        {
            if (tracker != null)
            {
                // Sends only the exception message, marked as non-fatal.
                tracker.LogException(new ExceptionHitBuilder()
                         .SetExceptionDescription(e.Message)
                         .SetFatal(false));
            }
        }

        private void TrackException()
        {
            if (tracker != null)
            {
                // Sends the stack trace stored by HandleException, marked as fatal.
                tracker.LogException(exceptionMsg, true);
            }
        }
    }
}
