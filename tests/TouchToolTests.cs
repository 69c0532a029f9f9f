/*
 * Exercises the touch and swipe helpers by feeding synthetic touches through Input.touches, one
 * frame at a time. Touch sets one touch and advances a frame. Drag runs a begin, a small move, the
 * full move and an end, starting from point 540,960. Recorder acts as the target of both direction
 * callbacks and SendMessage calls, and logs what reaches it in arrival order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityGameApp;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

namespace Tests
{
    public class TouchToolTests : GameTest
    {
        /// <summary>
        /// Records the directions and messages that reach it.
        /// </summary>
        private class Recorder : SceneController
        {
            /// <summary>
            /// Assertions compare the whole list, so both order and duplicates matter.
            /// </summary>
            public readonly List<string> Heard = new List<string>();

            public override void onLeft() { Heard.Add("left"); }
            public override void onRight() { Heard.Add("right"); }
            public override void onUp() { Heard.Add("up"); }
            public override void onDown() { Heard.Add("down"); }
            /// <summary>
            /// Only left swipes, up swipes and taps are recorded as messages.
            /// </summary>
            private void OnSwipeLeft() { Heard.Add("OnSwipeLeft"); }
            private void OnSwipeUp() { Heard.Add("OnSwipeUp"); }
            private void OnTap() { Heard.Add("OnTap"); }
        }

        private void Touch(TouchPhase phase, float x, float y, int finger = 0)
        {
            // Replaces every touch for the next frame, always with tapCount 1.
            Input.touches = new[] { new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y), tapCount = 1 } };
            Player.Frames(1);
        }

        /// <summary>
        /// A finger moved by a tenth of the way, then the whole way, and lifted.
        /// </summary>
        private void Drag(float dx, float dy)
        {
            Touch(TouchPhase.Began, 540, 960);
            // The small first move lets handlers see movement before the full distance is reached.
            Touch(TouchPhase.Moved, 540 + dx / 10, 960 + dy / 10);
            Touch(TouchPhase.Moved, 540 + dx, 960 + dy);
            Touch(TouchPhase.Ended, 540 + dx, 960 + dy);
        }

        [Fact]
        public void TouchScriptLabelsEachTouch()
        {
            new GameObject("Debug").AddComponent<TouchScript>();
            Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began, position = new Vector2(10, 20), tapCount = 1 }, new Touch { fingerId = 2, phase = TouchPhase.Moved, position = new Vector2(30, 40), tapCount = 2 } };
            Player.Frames(1);
            // Each touch gets its own label, and the second is 260 pixels to the right of the
            // first.
            Assert.Equal(new[] { 0f, 260f }, GUI.Labels.Select(l => l.Position.x));
            Assert.Equal("ID: 2\nPhase: Moved\nTap Count: 2\nPos X: 30\nPos Y: 40\n", GUI.Labels[1].Text.Replace("\r", ""));
        }

        [Fact]
        public void MoveScriptGoesToATouchAndStepsAThirdOfAUnit()
        {
            Player.Start();
            new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            var mover = new GameObject("Mover").AddComponent<MoveScript>();
            // A touch 192 pixels right of 540 moves the mover to x 1, and z stays at -10.
            Touch(TouchPhase.Began, 540 + 192, 960);
            Assert.True(mover.transform.position == new Vector3(1f, 0f, -10f));
            Assert.True(Printed("Log: X: 1 Y: 0"));

            mover.MoveRight();
            mover.MoveUp();
            mover.MoveUp();
            mover.MoveDown();
            mover.MoveLeft();
            // Right and left cancel each other, and two ups minus a down leave one step of 0.3 on
            // y.
            Assert.True(mover.transform.position == new Vector3(1f, 0.3f, -10f));
            Assert.Equal((1, 2), (GameManager.instance.Score.Points, GameManager.instance.Score.Live));
        }

        [Fact]
        public void MoveScript2LogsTheDirectionOfALongDragOnly()
        {
            new GameObject("Drag").AddComponent<MoveScript2>();
            // A 400-pixel drag logs nothing, while a 500-pixel drag in each direction logs one
            // line each, in order.
            Drag(400, 0);
            Drag(500, 0);
            Drag(-500, 0);
            Drag(0, 500);
            Drag(0, -500);
            Assert.Equal(new[] { "Log: Right Swipe", "Log: Left Swipe", "Log: Up Swipe", "Log: Down Swipe" }, Engine.Output);
        }

        [Fact]
        public void MoveScript3SetsTheAxisAndPressesJumpOrCrouchOncePerSwipe()
        {
            new GameObject("Swipes").AddComponent<MoveScript3>();
            Run("swipe left");
            Assert.Equal(-1f, CrossPlatformInputManager.GetAxis("Horizontal"));
            Run("swipe right");
            Assert.Equal(1f, CrossPlatformInputManager.GetAxis("Horizontal"));

            // Each swipe presses its button only on the frame it is recognised, and moving further
            // does not press it again.
            foreach (var (dy, button) in new[] { (300f, "Jump"), (-300f, "Crouch") })
            {
                Touch(TouchPhase.Began, 540, 960);
                Touch(TouchPhase.Moved, 540, 960 + dy);
                Assert.True(CrossPlatformInputManager.GetButtonDown(button));
                Touch(TouchPhase.Moved, 540, 960 + 2 * dy);
                Assert.False(CrossPlatformInputManager.GetButtonDown(button));
                Touch(TouchPhase.Ended, 540, 960 + 2 * dy);
            }
            // After a cancelled swipe, the next one presses again.
            Touch(TouchPhase.Began, 540, 960);
            Touch(TouchPhase.Moved, 540, 1260);
            Touch(TouchPhase.Canceled, 540, 1260);
            Touch(TouchPhase.Began, 540, 960);
            Touch(TouchPhase.Moved, 540, 660);
            Assert.True(CrossPlatformInputManager.GetButtonDown("Crouch"));
        }

        [Fact]
        public void TheGestureControllerCallsItsScenesDirectionForASwipeOfAtLeast150Pixels()
        {
            var screen = new GameObject("Screen");
            var recorder = screen.AddComponent<Recorder>();
            screen.AddComponent<SimpleDirectionGestureController>();
            // By straight-line length, the 100 by 80 drag is about 128 pixels and under the
            // threshold. The later 120 by 100 drag is about 156 pixels and counts as right.
            Drag(100, 80);
            Run("swipe left", "swipe right", "swipe up", "swipe down");
            Drag(120, 100);
            Assert.Equal(new[] { "left", "right", "up", "down", "right" }, recorder.Heard);
        }

        [Fact]
        public void SwipeHandlerSendsOnlyWhereItsFlagAllowsAndATouchWithoutSwipeIsATap()
        {
            var target = new GameObject("Target");
            var recorder = target.AddComponent<Recorder>();
            var handler = new GameObject("Swipes").AddComponent<SwipeHandler2>();
            handler.MessageTarget = new List<GameObject> { target };
            Run("swipe left", "swipe up", "tap");
            // With the left flag off, the next left swipe sends nothing.
            handler.sendLeftMessage = false;
            Run("swipe left");
            // A cancelled touch is no tap, and the next touch swipes again.
            Touch(TouchPhase.Began, 540, 960);
            Touch(TouchPhase.Moved, 540, 1360);
            Touch(TouchPhase.Canceled, 540, 1360);
            Touch(TouchPhase.Began, 540, 960);
            Touch(TouchPhase.Canceled, 540, 960);
            Run("swipe up");
            // The 400-pixel upward move ended by a cancel still sends a swipe up. The
            // begin-and-cancel with no movement sends no tap.
            Assert.Equal(new[] { "OnSwipeLeft", "OnSwipeUp", "OnTap", "OnSwipeUp", "OnSwipeUp" }, recorder.Heard);
        }

        [Fact]
        public void SingletonInstanceFindsItsObjectInTheScene()
        {
            // With no Single in the scene, Instance is null and an error line is printed.
            Assert.Null(Single.Instance);
            Assert.True(Printed("Error: An instance of Tests.TouchToolTests+Single is needed in the scene, but there is none."));
            var single = new GameObject("Single").AddComponent<Single>();
            // Once the component is added, Instance returns it.
            Assert.Same(single, Single.Instance);
        }

        /// <summary>
        /// An empty subclass that gives Singleton a type of its own to look for.
        /// </summary>
        private class Single : Singleton<Single>
        {
        }
    }
}
