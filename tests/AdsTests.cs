/*
 * Checks interstitial ads for both networks, chosen through the network attribute in the promo
 * server's settings file. Level changes, game over and leaving the end screen should each show one
 * ad when the network fills, and the game should carry on whether the ad closes or fails. The
 * second test starts offline with a settings file written into the data folder, then goes online
 * before asking for levels, so ads requested after connecting must not block loading.
 */
using System.IO;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class AdsTests : GameTest
    {
        [Theory]
        [InlineData("GoogleAdMob", false, "Ad shown: AdMob interstitial YOUR_ADMOB_INTERSTITIAL_ID")]
        [InlineData("Chartboost", false, "Ad shown: Chartboost interstitial at Default")]
        [InlineData("GoogleAdMob", true, null)]
        [InlineData("Chartboost", true, null)]
        public void NextLevelGameOverAndEndGameShowAnAdAndGoOnOnceItClosesOrFails(string network, bool noFill, string shown)
        {
            // The edit swaps the network attribute in the served settings, so the same file picks
            // either network.
            using (Online(x => x.Replace("GoogleAdMob", network)))
            {
                // With no fill, both networks fail to show, and the game must still go on.
                InterstitialAd.NoFill = Chartboost.NoFill = noFill;
                Player.Start();
                RunUntil(() => GameManager.instance.ApplicationSettings != null);
                // A few frames let the scripts start after the settings arrive, before any level
                // change.
                Player.Frames(3);

                GameManager.instance.NextLevel();
                Player.Frames(50);
                Assert.Equal("Forest", Application.loadedLevelName);
                GameManager.instance.GameOver();
                Player.Frames(2);
                Load(Screens.EndGame);
                Run("click Close");

                Assert.True(Application.HasQuit);
                // Three ads are expected when filled: next level, game over and closing the end
                // screen. With no fill, shown is null and no output line equals null, so the count
                // is 0.
                Assert.Equal(noFill ? 0 : 3, Engine.Output.Count(l => l == shown));
                // Any ad line other than the expected one, such as the other network's, fails the
                // test.
                Assert.DoesNotContain(Engine.Output, l => l.StartsWith("Ad shown") && l != shown);
            }
        }

        [Theory]
        [InlineData("GoogleAdMob")]
        [InlineData("Chartboost")]
        public void AdsAskedAfterTheDeviceCameOnlineStillLetTheNextLevelsLoad(string network)
        {
            // Written before start, this settings file names the network while the device is still
            // offline.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "settings.xml"), "<applications><application id=\"com.example.princessway\" network=\"" + network + "\" /></applications>");
            Player.Start();
            Player.Frames(1);
            // The device comes online only after the first frame, so ads are asked after it
            // connects.
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            // Two rounds check that a second level change still loads after the first ad request.
            foreach (var time in new[] { 1, 2 })
            {
                GameManager.instance.NextLevel();
                Player.Frames(50);
                Assert.Equal("Forest", Application.loadedLevelName);
            }
        }
    }
}
