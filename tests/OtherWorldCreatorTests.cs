/*
 * Builds the world generators by hand from placeholder prefabs and checks where their copies land.
 * Random.InitState fixes the random choices, so positions and counts come out the same on every
 * run. The WorldCreator is added to an inactive object, so Unity delays its Awake until the prefab
 * fields are filled and the object is activated. The layout is then checked one frame later.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Assets.Scripts.Common;
using Example;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class OtherWorldCreatorTests : GameTest
    {
        [Fact]
        public void WorldCreatorLaysTheTrackUpToItsLevelsEnd()
        {
            Player.Start();
            GameManager.instance.Score.Level = 2;
            Random.InitState(7);
            var holder = new GameObject("Prefabs");
            // An inactive holder keeps the source prefabs out of FindObjectsOfType, which returns
            // only active objects, so only the spawned clones are counted.
            holder.SetActive(false);
            var finish = SceneParts.Thing("Finish", null, ItemTags.Finish);
            var world = new GameObject("World");
            world.SetActive(false);
            var creator = world.AddComponent<WorldCreator>();
            creator.RoadPrefab = SceneParts.Thing("Road", holder.transform);
            creator.GoldCoinPrefab = SceneParts.Thing("GoldCoin", holder.transform);
            creator.SilverCoinPrefab = SceneParts.Thing("SilverCoin", holder.transform);
            creator.LiveItemPrefab = SceneParts.Thing("LiveItem", holder.transform);
            creator.RoadBlockPrefabs = Enumerable.Range(0, 12).Select(i => SceneParts.Thing("Block" + i, holder.transform)).ToList();
            world.SetActive(true);
            Player.Frames(1);

            // At level 2 the finish lands at z 122. Roads follow every 2 units from 2 to 118, 59
            // pieces in all.
            Assert.Equal(122f, finish.transform.position.z);
            Assert.Equal(Enumerable.Range(1, 59).Select(i => 2f * i), Depths("Road(Clone)"));
            // There is exactly one coin every 2 units, gold or silver, at 1.5, 3.5 and so on up to
            // 119.5. That gives 60 coins, and how they split between the two kinds is left to
            // chance.
            Assert.Equal(Enumerable.Range(0, 60).Select(i => 2f * i + 1.5f), Depths("GoldCoin(Clone)").Concat(Depths("SilverCoin(Clone)")).OrderBy(z => z));
            Assert.Equal(3, Depths("LiveItem(Clone)").Length);
            Assert.All(Depths("LiveItem(Clone)"), z => Assert.InRange(z, 10f, 120f));
            var blocks = Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name.StartsWith("Block")).ToArray();
            // Fifteen blocks sit every 7.5 units from 10 to 115. The name pattern accepts only
            // Block0 to Block11, so each block is a copy of one of the twelve prefabs.
            Assert.Equal(Enumerable.Range(0, 15).Select(i => 10f + 7.5f * i), blocks.Select(b => b.position.z).OrderBy(z => z));
            Assert.All(blocks, b => Assert.Matches("^Block([0-9]|1[01])\\(Clone\\)$", b.gameObject.name));
        }

        [Fact]
        public void BaseWayWorldCreatorLaysAHundredNamedPiecesStepByStep()
        {
            Random.InitState(3);
            var holder = new GameObject("Prefabs");
            holder.SetActive(false);
            // This creator is on an active object, and its prefabs are assigned right after
            // AddComponent, before any frame advances.
            var creator = new GameObject("Way").AddComponent<BaseWayWorldCreator>();
            creator.ForwardPrefab = SceneParts.Thing("ForwardPiece", holder.transform);
            creator.TurnPrefab = SceneParts.Thing("TurnPiece", holder.transform);
            Player.Frames(1);

            // Pieces are found by their Kind_Index names and sorted by the numeric index rather
            // than the text, so piece 10 comes after piece 9.
            var pieces = Object.FindObjectsOfType<Transform>().Select(t => Regex.Match(t.gameObject.name, "^([A-Za-z]+)_([0-9]+)$"))
                .Where(m => m.Success).OrderBy(m => int.Parse(m.Groups[2].Value)).ToArray();
            Assert.Equal(Enumerable.Range(0, 100), pieces.Select(m => int.Parse(m.Groups[2].Value)));
            Assert.Equal("Forward_0", pieces[0].Value);
            var position = Vector3.zero;
            foreach (var piece in pieces)
            {
                var kind = piece.Groups[1].Value;
                // Each piece's expected position is the running sum of steps. A forward piece adds
                // 2.194 along z, a Left piece adds -2.2 along x, and any other kind adds +2.2. For
                // example, Forward_0 is at (0, 0, 2.194).
                position += kind.StartsWith("Forward") ? new Vector3(0f, 0f, 2.194f) : new Vector3(kind.StartsWith("Left") ? -2.2f : 2.2f, 0f, 0f);
                Assert.True(GameObject.Find(piece.Value).transform.position == position, piece.Value);
            }
            // At least one piece must be a turn, so the seeded path does leave the straight line.
            Assert.Contains(pieces, p => !p.Value.StartsWith("Forward_"));
        }
    }
}
