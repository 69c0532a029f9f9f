/*
 * Checks the end screen that promotes other apps. Offline it shows no app slots, and closing or
 * the Home key quits. Online it waits for the promo images to download, then checks that only
 * enabled items fill their slots, with name, picture and size, and that clicking a filled slot
 * opens its store page.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class EndGameTests : GameTest
    {
        [Theory]
        [InlineData("click Close")]
        [InlineData("key Home")]
        public void OfflineNoAppShowsAndClosingQuits(string command)
        {
            Player.Start();
            Run("click Menu", "click Exit");
            Assert.Equal(Screens.EndGame, Application.loadedLevelName);
            // Offline, no promo data arrives, so even the first slot is absent.
            Assert.Null(GameObject.Find("AppButton1"));
            Assert.Null(GameObject.Find("AppText1"));

            Run(command);
            Assert.True(Application.HasQuit);
        }

        [Fact]
        public void EnabledPromoItemsShowInTheirSlotsWithNameAndPictureAndOpenTheirStorePage()
        {
            using (Online())
            {
                Player.Start();
                // The end screen reads the downloaded images, so both files must exist before it
                // opens.
                RunUntil(() => File.Exists(Path.Combine(Application.persistentDataPath, "waterjump.png")) && File.Exists(Path.Combine(Application.persistentDataPath, "snowrace.png")));
                Run("click Menu", "click Exit");

                // Slot 2 stays absent while slots 1 and 3 are filled.
                Assert.Null(GameObject.Find("AppButton2"));
                Assert.Null(GameObject.Find("AppText2"));
                Assert.Equal(("Snow Race", "Water Jump"), (Find<Text>("AppText1").text, Find<Text>("AppText3").text));
                var sprite = Find<Button>("AppButton3").image.sprite;
                // The sprite covers the whole texture, so its rect matches the image size of 128
                // by 96.
                Assert.Equal((128f, 96f, 128, 96), (sprite.rect.width, sprite.rect.height, sprite.texture.width, sprite.texture.height));
                // The first slot's picture has a different size, 64 pixels high.
                Assert.Equal(64f, Find<Button>("AppButton1").image.sprite.rect.height);

                Run("click AppButton3");
                // Clicking the empty second slot in code must open nothing, which is why only one
                // URL line is expected.
                Object.FindObjectsOfType<EndGameSceneController>().Single().App2ButtonClick();
                Assert.True(Printed("URL opened: market://details?id=com.example.waterjump"));
                Assert.Single(Engine.Output, l => l.StartsWith("URL opened"));
            }
        }
    }
}
