/*
 * Checks how the settings file for ads and promo items is fetched, saved and read. Inside
 * Online(), the file from the server folder under persistentDataPath is downloaded and saved as
 * settings.xml, along with the images of promo items. Offline, the saved copy is parsed, or
 * defaults are used when it is missing or broken. RunUntil polls until the background work has
 * produced the expected results.
 */
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class PromoTests : GameTest
    {
        private static string Saved(string file)
        {
            return Path.Combine(Application.persistentDataPath, file);
        }

        [Fact]
        public void OnlineTheSettingsFileAndTheEnabledItemsImagesAreDownloaded()
        {
            using (Online())
            {
                Player.Start();
                // The wait covers both the parsed settings and the two expected image files.
                RunUntil(() => GameManager.instance.ApplicationSettings != null && File.Exists(Saved("snowrace.png")) && File.Exists(Saved("waterjump.png")));

                var settings = GameManager.instance.ApplicationSettings;
                Assert.Equal(File.ReadAllText(Path.Combine(Application.persistentDataPath, "server", "_ld", "0", "4_settings.xml")), File.ReadAllText(Saved("settings.xml")));
                Assert.Equal(AdNetworks.GoogleAdMob, settings.AdNetwork);
                Assert.Equal(new[] { "Snow Race", "Desert Rally", "Water Jump" }, settings.PromoItems.Select(i => i.AppName));
                // The middle item's image must not be saved, since only the enabled items' images
                // are downloaded.
                Assert.False(File.Exists(Saved("desertrally.png")));
            }
        }

        /// <summary>
        /// A valid saved file selects its network and its one item. No file, or a truncated one,
        /// falls back to GoogleAdMob with no items.
        /// </summary>
        [Theory]
        [InlineData("<applications><application id=\"com.example.princessway\" network=\"Chartboost\"><item enabled=\"true\" name=\"A\" /></application></applications>", AdNetworks.Chartboost, 1)]
        [InlineData(null, AdNetworks.GoogleAdMob, 0)]
        [InlineData("<applications><application", AdNetworks.GoogleAdMob, 0)]
        public void OfflineTheSavedFileIsReadOrTheDefaultsUsed(string saved, AdNetworks network, int items)
        {
            if (saved != null)
            {
                File.WriteAllText(Saved("settings.xml"), saved);
            }
            Player.Start();

            var settings = GameManager.instance.ApplicationSettings;
            Assert.Equal((network, items), (settings.AdNetwork, settings.PromoItems.Count));
        }

        [Fact]
        public void OnlineAFailedDownloadKeepsTheSavedFile()
        {
            using (Online())
            {
                // Removing the served file makes the download fail, so the Chartboost entry in the
                // saved file must be kept.
                File.Delete(Path.Combine(Application.persistentDataPath, "server", "_ld", "0", "4_settings.xml"));
                File.WriteAllText(Saved("settings.xml"), "<applications><application id=\"com.example.princessway\" network=\"Chartboost\" /></applications>");
                Player.Start();
                RunUntil(() => GameManager.instance.ApplicationSettings != null);
                Assert.Equal(AdNetworks.Chartboost, GameManager.instance.ApplicationSettings.AdNetwork);
            }
        }

        [Fact]
        public void WithNoApplicationForTheGameTheSettingsStayNullAndNoAdStarts()
        {
            // The filter rewrites the application id in the served file, so no entry matches the
            // game.
            using (Online(x => x.Replace("com.example.princessway", "com.example.other")))
            {
                Player.Start();
                RunUntil(() => File.Exists(Saved("settings.xml")));
                // The pause and the extra frames give any late parsing time to finish before the
                // settings are checked to still be null.
                Thread.Sleep(200);
                Player.Frames(30);

                Assert.Null(GameManager.instance.ApplicationSettings);
                // Without settings, NextLevel still marks the ad as closed and prints no "Ad
                // shown" line.
                GameManager.instance.NextLevel();
                Player.Frames(2);
                Assert.True(GameManager.instance.AdClosed);
                Assert.DoesNotContain(Engine.Output, l => l.StartsWith("Ad shown"));
            }
        }
    }
}
