/*
 * Checks single behaviours on bare objects made in code, each run for a counted number of frames.
 * The Rotate and Scroll tests show that 30 frames make one second of game time, which the expected
 * angles and offsets rest on.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BehaviourTests : GameTest
    {
        /// <summary>
        /// Names the object after the component type and places it before adding the component, so
        /// the component starts from that position.
        /// </summary>
        private static GameObject Make<T>(Vector3 position) where T : Component
        {
            var gameObject = new GameObject(typeof(T).Name);
            gameObject.transform.position = position;
            gameObject.AddComponent<T>();
            return gameObject;
        }

        private static void AssertNear(Vector3 expected, Vector3 actual)
        {
            // Tolerance is 1e-3 so that float rounding from many small steps still passes, and the
            // message shows both vectors.
            Assert.True((expected - actual).magnitude < 1E-3f, expected + " != " + actual);
        }

        [Fact]
        public void AnimationPositionHoldsItsTickedAxesAtTheirStartValues()
        {
            var held = Make<AnimationPositionController>(new Vector3(1, 2, 3));
            held.GetComponent<AnimationPositionController>().OvverideX = true;
            held.GetComponent<AnimationPositionController>().OvverideZ = true;
            // The first frame records the start values that the held axes keep.
            Player.Frames(1);
            held.transform.position = new Vector3(5, 5, 5);
            Player.Frames(1);
            // X and Z go back to 1 and 3 while Y follows the move to 5.
            Assert.True(held.transform.position == new Vector3(1, 5, 3));
        }

        [Fact]
        public void ACoinTurnsEachFrameAndIsDestroyedAMomentAfterSomethingEntersItsTrigger()
        {
            var coin = Make<CoinsController>(Vector3.zero);
            Player.Frames(3);
            // Three frames give 15 degrees about Y, that is 5 degrees each frame.
            AssertNear(Quaternion.Euler(0, 15, 0) * Vector3.forward, coin.transform.forward);

            var visitor = Make<Collider2D>(Vector3.zero);
            // The trigger message is sent by hand, since nothing moves into the coin.
            coin.SendMessage("OnTriggerEnter2D", visitor.GetComponent<Collider2D>());
            Player.Frames(8);
            // Eight frames after the trigger both objects still exist; Object's bool conversion is
            // false once destroyed.
            Assert.True(visitor && coin);
            Player.Frames(2);
            // By ten frames the coin is gone, while the visitor that entered is left alone.
            Assert.False(coin);
            Assert.True(visitor);
        }

        [Fact]
        public void LookAtFacesItsTargetAndWithoutOneStaysAsItIs()
        {
            var looker = Make<LookAtBehaviour>(Vector3.zero);
            Player.Frames(1);
            // With no target, forward stays (0, 0, 1).
            AssertNear(Vector3.forward, looker.transform.forward);
            looker.GetComponent<LookAtBehaviour>().Target = new GameObject("Target").transform;
            looker.GetComponent<LookAtBehaviour>().Target.position = new Vector3(3, 3, 0);
            Player.Frames(1);
            // From the origin to (3, 3, 0) the direction is (1, 1, 0), normalized to about (0.707,
            // 0.707, 0).
            AssertNear(new Vector3(1, 1, 0).normalized, looker.transform.forward);
        }

        [Fact]
        public void LookAtCameraTurnsOnlyAboutY()
        {
            // The tag makes this the main camera that the looker turns toward.
            Make<Camera>(new Vector3(4, 10, 0)).tag = "MainCamera";
            var looker = Make<LookAtCameraBehaviour>(Vector3.zero);
            Player.Frames(1);
            // The camera is at height 10, yet only its x of 4 counts, so the looker faces +x.
            AssertNear(Vector3.right, looker.transform.forward);
        }

        [Fact]
        public void RotateTurnsItsAmountEachSecond()
        {
            var turner = Make<RotateBehaviour>(Vector3.zero);
            turner.GetComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
            // 90 degrees each second over 30 frames turns forward (0, 0, 1) to right (1, 0, 0).
            Player.Frames(30);
            AssertNear(Vector3.right, turner.transform.forward);
        }

        [Fact]
        public void ScrollMovesTheTextureOffsetByItsRateWhileTheRendererIsEnabled()
        {
            var scroller = Make<Renderer>(Vector3.zero);
            scroller.AddComponent<ScrollBehaviour>();
            var renderer = scroller.GetComponent<Renderer>();
            Player.Frames(30);
            // After 30 frames, one second, the offset has moved by 1, to within three decimal
            // places.
            Assert.Equal(1f, renderer.materials[0].GetTextureOffset("_MainTex").x, 3);
            renderer.enabled = false;
            Player.Frames(15);
            // With the renderer disabled, 15 more frames leave the offset at 1.
            Assert.Equal(1f, renderer.materials[0].GetTextureOffset("_MainTex").x, 3);
        }
    }
}
