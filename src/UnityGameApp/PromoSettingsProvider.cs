/*
 * Loads this app's promo and ad settings from an XML file in the data folder. When online it
 * downloads a fresh copy first and parses it on completion; when offline it parses the saved copy.
 * The first application element whose id matches the package name becomes Settings, and a missing
 * or broken file gives defaults instead. GameManager.Update polls Settings until it is no longer
 * null.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;
using System.Linq;
using UnityEngine;

namespace UnityGameApp
{
    public class PromoSettingsProvider
    {
        private const string FILE_LINK = "https://promo-settings.example/_ld/0/4_settings.xml";
        private readonly string _packageName;
        private ApplicationSettings _settings;
        private readonly string filePath;
        /// <summary>
        /// Becomes true only when a matching element was parsed; defaults leave it false.
        /// </summary>
        public bool IsSettingsLoaded = false;
        /// <summary>
        /// Set only when a download was started, so images are fetched only in that case.
        /// </summary>
        private bool internetAvaliable;

        public PromoSettingsProvider(string packageName)
        {
            _packageName = packageName;
            filePath = GameManager.FILE_PATH + "/settings.xml";
        }

        public ApplicationSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// Download setting from file.
        /// </summary>
        public void DownloadSettingFile()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                internetAvaliable = true;
                var client = new WebClient();
                client.DownloadFileCompleted += DownloadFileCompleted;
                // Downloads beside the saved settings file, which only a finished download
                // replaces; the completion handler runs on a worker thread, not Unity's main thread.
                client.DownloadFileAsync(new Uri(FILE_LINK), filePath + ".download");
            }
            else
            {
                LoadSetting();
            }
        }

        private void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                // On failure the earlier saved file, if there is one, is parsed instead.
                File.Copy(filePath + ".download", filePath, true);
            }
            LoadSetting();
        }

        /// <summary>
        /// Load Setting from file.
        /// </summary>
        public void LoadSetting()
        {
            if (File.Exists(filePath) == true)
            {
                try
                {
                    var doc = XDocument.Parse(File.ReadAllText(filePath));
                    var elements = doc.Descendants("application");
                    foreach (var element in elements)
                    {
                        // An element with no id attribute throws, and the catch falls back to
                        // defaults. If no element matches, _settings is left as it was, which is
                        // null on a first load.
                        if (element.Attribute("id").Value.Equals(_packageName))
                        {
                            _settings = new ApplicationSettings(element);
                            if (internetAvaliable == true)
                            {
                                // Runs before IsSettingsLoaded is set, and only after a download
                                // was started.
                                DownloadImages();
                            }
                            IsSettingsLoaded = true;
                            break;
                        }
                    }
                }
                catch (Exception)
                {                  
                    // This also catches ApplicationSettings errors, such as an unknown network
                    // name.
                    SetDefaultSettings();
                }
            }
            else
            {
                SetDefaultSettings();
            }
        }

        public void DownloadImages()
        {
            Settings.DownloadImages();
        }

        public void SetDefaultSettings()
        {
            // The defaults use GoogleAdMob with an empty promo list, so DownloadImages does
            // nothing.
            _settings = new ApplicationSettings { AdNetwork = AdNetworks.GoogleAdMob, PromoItems = new System.Collections.Generic.List<PromoItem>() };
        }
    }
}
