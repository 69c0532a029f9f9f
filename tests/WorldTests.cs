/*
 * Loads each level in play mode with Easy and then Hard, under ten fixed random seeds each, and
 * checks the generated world: scene name, finish position, road and coin spacing, score maximum,
 * life pickups, player spawn, land pieces and barrier kinds. Hard runs only record whether the
 * hard-only barrier appeared, and the test asserts it did at least once.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class WorldTests : GameTest
    {
        /// <summary>
        /// Returns distinct names, so the result counts kinds of object, not instances.
        /// </summary>
        private static string[] Names(string prefix)
        {
            return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject.name).Where(n => n.StartsWith(prefix)).Distinct().ToArray();
        }

        [Theory]
        [InlineData(1, "Forest", 5, 2)]
        [InlineData(2, "Desert", 3, 2)]
        [InlineData(3, "Vulcano", 6, 2)]
        [InlineData(4, "Snow", 4, 2)]
        [InlineData(5, "Water", 6, 3)]
        public void AWorldIsLaidOutForItsLevelAndDifficulty(int level, string world, int barriers, int hardOnly)
        {
            Player.Start();
            var manager = GameManager.instance;
            manager.Settings.PlayerType = PlayerTypes.Type2;
            // Track length; level 3 gives 130, so the finish is at z 132 and roads run 2, 4, …
            // 128.
            var end = 100 + 10 * level;
            var seenOnHard = new List<bool>();
            foreach (var difficulty in new[] { Difficulties.Easy, Difficulties.Hard })
            {
                foreach (var seed in Enumerable.Range(1, 10))
                {
                    manager.Settings.Difficulty = difficulty;
                    // A fixed seed makes each run reproducible.
                    Random.InitState(seed);
                    manager.Score.Level = level;
                    manager.PlayGame();
                    // Two frames give the scene time to load and spawn before the checks.
                    Player.Frames(2);

                    Assert.Equal(world, Application.loadedLevelName);
                    Assert.Equal(end + 2, GameObject.FindGameObjectsWithTag(ItemTags.Finish).Single().transform.position.z);
                    Assert.Equal(Enumerable.Range(1, end / 2 - 1).Select(i => 2f * i), Depths("Road(Clone)"));
                    var gold = Depths("GoldCoin(Clone)");
                    var silver = Depths("SilverCoin(Clone)");
                    // Each slot at 1.5, 3.5, … 129.5 holds exactly one coin, gold or silver.
                    Assert.Equal(Enumerable.Range(0, end / 2).Select(i => 2f * i + 1.5f), gold.Concat(silver).OrderBy(z => z));
                    // Gold counts as 2 points and silver as 1.
                    Assert.Equal(2 * gold.Length + silver.Length, manager.Score.CurrentLevelMaxPoint);
                    var lives = Depths("LiveItem(Clone)");
                    Assert.Equal(3, lives.Length);
                    // One life in each window: 10 to a third, half to two thirds, five sixths to
                    // the end.
                    Assert.InRange(lives[0], 10f, end / 6f * 2);
                    Assert.InRange(lives[1], end / 6f * 3, end / 6f * 4);
                    Assert.InRange(lives[2], end / 6f * 5, end);

                    var hero = GameObject.FindGameObjectsWithTag(ItemTags.Player).Single();
                    Assert.Equal(("Player2(Clone)", 0f, 0f), (hero.name, hero.transform.position.x, hero.transform.position.z));
                    Assert.Equal(world == "Water" ? 0 : 3, Names("Land").Length);
                    Assert.Subset(Enumerable.Range(0, barriers).Select(i => "Barrier" + i + "(Clone)").ToHashSet(), Names("Barrier").ToHashSet());
                    // Barrier placement on Hard is random, so one run alone can't decide this.
                    var hardBarrierShown = Names("Barrier" + hardOnly + "(").Any();
                    if (difficulty == Difficulties.Easy)
                    {
                        Assert.False(hardBarrierShown);
                    }
                    else
                    {
                        seenOnHard.Add(hardBarrierShown);
                    }
                }
            }
            Assert.Contains(true, seenOnHard);
        }
    }
}
