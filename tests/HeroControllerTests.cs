/*
 * Builds a bare hero object in code and drives it with taps, swipes and contacts, then checks its
 * Rigidbody velocity and the shared score. No line here adds the Rigidbody, so it is read only
 * after all the components are in place. Contacts are staged by moving scored boxes onto the hero,
 * one frame apart.
 */
using System.Collections.Generic;
using Example;
using UnityEngine;
using UnityGameApp;
using Xunit;

namespace Tests
{
    public class HeroControllerTests : GameTest
    {
        [Fact]
        public void TapsStartAndStopItSwipesPushItAndWhatItTouchesCounts()
        {
            Player.Start();
            var hero = new GameObject("Hero");
            hero.AddComponent<CapsuleCollider>();
            hero.AddComponent<HeroController>();
            // The handler sends its messages to the hero's own object, so the runner's swipe
            // commands reach the HeroController on that object.
            hero.AddComponent<SwipeHandler2>().MessageTarget = new List<GameObject> { hero };
            var body = hero.GetComponent<Rigidbody>();

            Run("tap");
            Assert.Equal(4f, body.velocity.z);
            Run("tap");
            // A second tap stops the hero, so the velocity must return to exactly zero on every
            // axis.
            Assert.True(body.velocity == Vector3.zero);

            Run("swipe left");
            Assert.Equal(-0.5f, body.velocity.x);
            Run("swipe right");
            Assert.Equal(0f, body.velocity.x);
            hero.SendMessage("OnSwipeUp", SendMessageOptions.RequireReceiver);
            Assert.Equal(6f, body.velocity.y);
            hero.SendMessage("OnSwipeDown", SendMessageOptions.RequireReceiver);
            Assert.Equal(-4f, body.velocity.y);

            var score = GameManager.instance.Score;
            var point = SceneParts.Box("Point", null, "PointItem", Vector3.zero, Vector3.one, false);
            var enemy = SceneParts.Box("Enemy", null, "EnemyItem", Vector3.zero, Vector3.one, false);
            point.transform.position = hero.transform.position;
            // Each contact gets a frame of its own, so the point box and the enemy box are handled
            // one at a time.
            Player.Frames(1);
            enemy.transform.position = hero.transform.position;
            Player.Frames(1);
            // One point gained and two lives left is the expected result of the two contacts.
            Assert.Equal((1, 2), (score.Points, score.Live));
            // A destroyed Unity object compares as false, so this checks that both boxes are gone
            // after being touched.
            Assert.False(point || enemy);
        }
    }
}
