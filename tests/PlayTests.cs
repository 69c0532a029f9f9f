/*
 * Plays level one through the scripted runner: starting, lane changes, jumps, slides, coin pickup,
 * lost and revived lives, the finish, pause, sound and the HUD. Every test begins with
 * PlayLevelOne, which opens the level from the Start screen and removes its barriers. The only
 * obstacles left are the ones placed with Barrier. Score reads the shared GameManager score, and
 * Hero looks up the player-tagged object on each read, so it keeps working across scene loads.
 */
using System.Linq;
using Assets.Scripts.Common;
using Example;
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class PlayTests : GameTest
    {
        private static GameScore Score
        {
            get { return GameManager.instance.Score; }
        }

        private static Vector3 Hero
        {
            // Single() throws when there are no player-tagged objects or more than one, so every
            // read also checks that exactly one hero exists.
            get { return GameObject.FindGameObjectsWithTag(ItemTags.Player).Single().transform.position; }
        }

        private static bool Visible(string name)
        {
            // GameObject.Find returns only active objects, so this tells whether the named object
            // is currently shown.
            return GameObject.Find(name) != null;
        }

        /// <summary>
        /// Level 1 from the Start screen, its barriers taken away.
        /// </summary>
        private void PlayLevelOne()
        {
            Player.Start();
            Run("click Play");
            foreach (var barrier in GameObject.FindGameObjectsWithTag(ItemTags.EnemytItem))
            {
                Object.Destroy(barrier);
            }
            // Destroy takes effect at the end of the frame, so one frame passes before play goes
            // on.
            Player.Frames(1);
        }

        /// <summary>
        /// A barrier across the road, that far ahead of the hero, from bottom to top.
        /// </summary>
        private static GameObject Barrier(float ahead, float bottom, float top)
        {
            // The centre and size make the box span from bottom to top, 3 wide and 0.3 deep. For
            // example, bottom 0.6 and top 2.1 give a height of 1.5 centred at 1.35.
            var barrier = SceneParts.Box("Barrier", null, ItemTags.EnemytItem, new Vector3(0f, (bottom + top) / 2f, 0f), new Vector3(3f, top - bottom, 0.3f), false);
            // Only z is placed relative to the hero, and x stays 0, so the barrier crosses the
            // road's middle.
            barrier.transform.position = new Vector3(0f, 0f, Hero.z + ahead);
            return barrier;
        }

        [Fact]
        public void TheHeroWaitsForStartThenRunsChangesLanesJumpsSlidesAndCollects()
        {
            PlayLevelOne();
            var gold = Depths("GoldCoin(Clone)").Length;
            var silver = Depths("SilverCoin(Clone)").Length;
            Player.Frames(10);
            // Before Start is clicked, ten frames pass and the hero has not moved from z 0.
            Assert.Equal(0f, Hero.z);

            Run("click Start", "frames 5");
            Assert.True(Hero.z > 0.5f);
            // A lane change runs at 9 units a second in one routine and costs no distance ahead.
            var (start, time) = (Hero, Time.time);
            GameObject.FindGameObjectsWithTag(ItemTags.Player).Single().GetComponent<HeroController2>().MoveRight();
            Player.Frames(2);
            // At 9 units a second, two frames cover 0.6, which means each frame is 1/30 second (9
            // × 2/30 = 0.6). The third frame stops the hero at the 0.7 lane.
            Assert.Equal(start.x + 0.6f, Hero.x, 3);
            Player.Frames(1);
            Assert.Equal(start.x + 0.7f, Hero.x, 3);
            // Forward speed stays at 5 units a second during the lane change, so z grows by 5
            // times the elapsed game time.
            Assert.Equal(start.z + 5f * (Time.time - time), Hero.z, 3);
            // Lanes are at -0.7, 0 and 0.7. A swipe beyond an outer lane leaves the hero where it
            // is.
            foreach (var (swipe, lane) in new[] { ("right", 0.7f), ("right", 0.7f), ("left", 0f), ("left", -0.7f), ("left", -0.7f) })
            {
                Run("swipe " + swipe, "frames 10");
                Assert.Equal(lane, Hero.x, 3);
            }

            var low = Barrier(1.6f, 0f, 0.5f);
            Run("swipe up", "frames 20");
            // The low barrier 1.6 ahead is jumped, and the high one, from 0.6 to 2.1, is slid
            // under.
            var high = Barrier(1.6f, 0.6f, 2.1f);
            Run("swipe down", "frames 20");
            Assert.Equal(3, Score.Live);
            // All three lives remain and both barriers still exist, which shows neither was hit,
            // and the hero is past the second.
            Assert.True(low && high && Hero.z > high.transform.position.z);

            Player.Frames(60);
            var goldTaken = gold - Depths("GoldCoin(Clone)").Length;
            var silverTaken = silver - Depths("SilverCoin(Clone)").Length;
            Assert.True(goldTaken > 0 && silverTaken > 0);
            // Gold is worth 2 points and silver 1. For example, 3 gold and 4 silver give 10
            // points.
            Assert.Equal(2 * goldTaken + silverTaken, Score.Points);
        }

        [Fact]
        public void ABarrierCostsALifeATapAfterASecondRevivesAndTheLastLifeEndsTheGame()
        {
            PlayLevelOne();
            Run("click Start", "frames 5");
            // A barrier 0.6 ahead is reached within three frames, so the hit costs a life and
            // shows the dead text.
            Barrier(0.6f, 0f, 0.5f);
            Player.Frames(3);
            Assert.Equal(2, Score.Live);
            Assert.True(Visible("DeadText"));
            var stopped = Hero.z;
            // A tap right after the hit is ignored, and the hero stays where it stopped.
            Run("tap");
            Assert.True(Visible("DeadText"));
            Assert.Equal(stopped, Hero.z);

            // After 30 frames, one second at 1/30 each, a tap revives the hero and the run
            // resumes.
            Run("frames 30", "tap", "frames 5");
            Assert.False(Visible("DeadText"));
            Assert.True(Hero.z > stopped);

            Barrier(0.6f, 0f, 0.5f);
            Run("frames 30", "tap", "frames 5");
            Assert.Equal(1, Score.Live);
            Barrier(0.6f, 0f, 0.5f);
            // With one life left, the next hit loads the game-over screen.
            Player.Frames(5);
            Assert.Equal(Screens.GameOver, Application.loadedLevelName);
        }

        [Fact]
        public void AtTheFinishTheHeroDancesStarsShowAndSkipGoesToTheNextLevel()
        {
            PlayLevelOne();
            // Starting the run with one life shows that reaching the finish brings lives back to
            // three.
            Score.Live = 1;
            Run("click HelpToggle", "click Start");
            // The loop waits up to 1000 frames for the EndLevel state rather than looping forever.
            for (var frame = 0; frame < 1000 && GameManager.instance.State != GameState.EndLevel; frame++)
            {
                Player.Frames(1);
            }

            Assert.True(GameObject.FindGameObjectsWithTag(ItemTags.Player).Single().GetComponent<Animator>().GetBool("Dance"));
            Assert.Equal(3, Score.Live);
            var stars = Score.GetStarsCount();
            Assert.InRange(stars, 1, 3);
            // The number of star images shown must equal the star count.
            Assert.Equal(stars, new[] { "ImageStar1", "ImageStar2", "ImageStar3" }.Count(Visible));
            Assert.True(Visible("HighScoreText") && Visible("SkipButton"));
            Assert.Equal(Score.Points, PlayerPrefs.GetInt("HighScore"));
            Assert.True(Printed("Score reported: " + Score.Points + " to YOUR_LEADERBOARD_ID"));

            Run("click Skip");
            Assert.Equal(Screens.NextLevel, Application.loadedLevelName);
            // Skip stores the level's stars under Level_1 and raises both MaxLevel and LastLevel
            // to 2.
            Assert.Equal((stars, 2, 2), (PlayerPrefs.GetInt("Level_1"), PlayerPrefs.GetInt("MaxLevel"), GameManager.instance.Settings.LastLevel));
            Player.Frames(50);
            Assert.Equal("Desert", Application.loadedLevelName);
            // The next world opens without the start panel, so a tap is what starts the run.
            Assert.False(Visible("StartPanel"));
            Player.Frames(10);
            Assert.Equal(0f, Hero.z);
            Run("tap", "frames 5");
            Assert.True(Hero.z > 0.5f);
        }

        [Fact]
        public void PauseFreezesSoundSwitchesTheCameraFollowsAndTheHudCounts()
        {
            PlayLevelOne();
            // Road blocks are counted before the run, so the later count can show that passed
            // blocks are removed.
            var land = Object.FindObjectsOfType<RoadBlockController>().Length;
            Run("click Start", "frames 60");
            var camera = GameObject.Find("Main Camera").transform;
            var behind = camera.position.z - Hero.z;

            Run("click Pause");
            var paused = Hero.z;
            Player.Frames(10);
            Assert.Equal(paused, Hero.z);
            Assert.True(Visible("PausePanel"));
            Run("click Resume", "frames 10");
            Assert.True(Hero.z > paused);
            // After pause and resume, the camera keeps the same z distance behind the hero.
            Assert.Equal(behind, camera.position.z - Hero.z, 3);

            // The button is named after the current mode, so clicking "Sound on" turns sound off.
            Run("click Sound on");
            Assert.Equal(SoundMode.SoundOff, GameManager.instance.Settings.SoundMode);
            Run("click Sound off");
            Assert.Equal(SoundMode.SoundOn, GameManager.instance.Settings.SoundMode);

            var blocks = Object.FindObjectsOfType<RoadBlockController>();
            Assert.True(blocks.Length < land);
            // No road block remains more than 3.2 units behind the hero.
            Assert.All(blocks, b => Assert.True(Hero.z - b.transform.position.z <= 3.2f));
            Assert.Equal((Score.Points.ToString(), "1"), (Find<Text>("PointsValueLabel").text, Find<Text>("LevelValueLabel").text));
            // Three lives show as the first three of the five life images.
            Assert.Equal(new[] { true, true, true, false, false }, new[] { "Live1", "Live2", "Live3", "Live4", "Live5" }.Select(n => Find<Image>(n).enabled));
        }
    }
}
