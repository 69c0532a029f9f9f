/*
 * Drives the game without Unity's player loop. Frames advances the engine one step at a time and
 * can pace those steps to the wall clock. Command turns one typed line into a simulated input: it
 * sets widget state, Input touches or keys, then runs a frame so scripts see it. Settle then runs
 * one more frame so any scene the input loads has started. Widgets are looked up among active
 * objects by object name or by the text they show. Look prints the scene's widgets, the hero, what
 * lies ahead and the score.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Assets.Scripts.Common;
using UnityEngine;
using UnityEngine.UI;
using UnityGameApp;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// The console player in Unity's place: runs frames of 1/30 s and turns typed commands into
    /// touches, keys and clicks.
    /// </summary>
    public class ConsolePlayer
    {
        private const float SwipeLength = 400f;

        /// <summary>
        /// Started at construction. Together with _frames it gives an absolute schedule, so a late
        /// frame shortens the next waits instead of pushing every later frame back.
        /// </summary>
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private long _frames;

        /// <summary>
        /// When true, frames keep to real time, as on a phone.
        /// </summary>
        public bool RealTime;

        /// <summary>
        /// Loads the first scene.
        /// </summary>
        public void Start()
        {
            Application.LoadLevel(Screens.Start);
            Frames(1);
        }

        public void Frames(int count)
        {
            // Stops early once the game has quit, and the rest of the count is dropped.
            for (var i = 0; i < count && !Application.HasQuit; i++)
            {
                Engine.Frame();
                _frames++;
                // The target for frame N is N steps after construction, less the time already
                // elapsed. With 1/30 s steps, the target after frame 3 is 100 ms: if 60 ms have
                // passed, the loop sleeps 40 ms. If 120 ms have passed, wait is negative and the
                // next frames run without sleeping until they catch up.
                var wait = (long)(_frames * Engine.StepTime * 1000) - _clock.ElapsedMilliseconds;
                if (RealTime && wait > 0)
                {
                    Thread.Sleep((int)wait);
                }
            }
        }

        /// <summary>
        /// One more frame after an input, so that a scene it loads has started when looked at.
        /// </summary>
        private void Settle()
        {
            Frames(1);
        }

        /// <summary>
        /// frames N, click NAME, type NAME TEXT, choose NAME INDEX, swipe left|right|up|down, tap,
        /// key NAME or look.
        /// </summary>
        public void Command(string line)
        {
            // Splitting into at most two parts keeps the argument whole, spaces included. "type
            // NameField Ann Lee" gives the command "type" and the argument "NameField Ann Lee".
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            var argument = words.Length > 1 ? words[1] : "";
            var firstSpace = argument.IndexOf(' ');
            var lastSpace = argument.LastIndexOf(' ');
            switch (words.Length > 0 ? words[0] : "")
            {
                case "":
                    break;
                case "frames":
                    Frames(int.Parse(argument));
                    break;
                case "click":
                    Click(argument);
                    break;
                case "type":
                    // The field name ends at the first space and the text is everything after it,
                    // so "NameField Ann Lee" sets "Ann Lee". With no space, the whole argument is
                    // the name and the field is emptied.
                    var field = Find<InputField>(firstSpace < 0 ? argument : argument.Substring(0, firstSpace));
                    if (field != null)
                    {
                        field.text = firstSpace < 0 ? "" : argument.Substring(firstSpace + 1);
                    }
                    Frames(1);
                    Settle();
                    break;
                case "choose":
                    // The index follows the last space, so a name with spaces still works:
                    // "DifficultyDropdown 2" sets value 2. With no space, the whole argument is
                    // the name, and if a dropdown matches, int.Parse of that name throws
                    // FormatException out of Command.
                    var dropdown = Find<Dropdown>(lastSpace < 0 ? argument : argument.Substring(0, lastSpace));
                    if (dropdown != null)
                    {
                        dropdown.value = int.Parse(argument.Substring(lastSpace + 1));
                    }
                    Frames(1);
                    Settle();
                    break;
                case "swipe":
                    Swipe(argument);
                    break;
                case "tap":
                    Touch(Vector2.zero);
                    break;
                case "key":
                    // The parse ignores case, and an unknown key name throws ArgumentException out
                    // of Command. The key is held for exactly one frame and released before
                    // Settle.
                    var key = Enum.Parse<KeyCode>(argument, true);
                    Input.SetKey(key, true);
                    Frames(1);
                    Input.SetKey(key, false);
                    Settle();
                    break;
                case "look":
                    Look();
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    break;
            }
        }

        /// <summary>
        /// A visible widget whose object is so named or that shows that text.
        /// </summary>
        private static T Find<T>(string name) where T : MonoBehaviour
        {
            // The first enabled match wins when several widgets share a name or caption.
            var found = Object.FindObjectsOfType<T>().FirstOrDefault(w => Shows(w, name));
            if (found == null)
            {
                Console.WriteLine("Nothing visible called " + name);
            }
            return found;
        }

        private static bool Shows(MonoBehaviour widget, string name)
        {
            return widget.enabled && (widget.gameObject.name == name || Caption(widget.gameObject) == name);
        }

        private static string Caption(GameObject gameObject)
        {
            var text = gameObject.GetComponentInChildren<Text>();
            // Line breaks become spaces, so a caption shown on two lines matches as one line of
            // words. An object with no Text below it gives null, which never equals a name.
            return text == null ? null : text.text.Replace('\n', ' ');
        }

        private void Click(string name)
        {
            // Toggles are searched first and without a message, so a toggle and a button with the
            // same name resolve to the toggle.
            var toggle = Object.FindObjectsOfType<Toggle>().FirstOrDefault(t => Shows(t, name));
            var button = toggle == null ? Find<Button>(name) : null;
            if (toggle != null)
            {
                toggle.isOn = !toggle.isOn;
            }
            else if (button != null && !button.interactable)
            {
                Console.WriteLine(name + " is not interactable");
            }
            else if (button != null)
            {
                button.onClick.Invoke();
            }
            Frames(1);
            Settle();
        }

        private void Swipe(string direction)
        {
            var moves = new[] { ("left", new Vector2(-SwipeLength, 0)), ("right", new Vector2(SwipeLength, 0)), ("up", new Vector2(0, SwipeLength)), ("down", new Vector2(0, -SwipeLength)) };
            var move = moves.FirstOrDefault(m => m.Item1 == direction);
            if (move.Item1 == null)
            {
                Console.WriteLine("Swipe left, right, up or down");
                return;
            }
            Touch(move.Item2);
        }

        /// <summary>
        /// A finger down at the screen's centre, moved by offset when it is not zero, then lifted.
        /// </summary>
        private void Touch(Vector2 offset)
        {
            // On an 800 by 600 screen, the finger starts at (400, 300). Swipe left ends at (0,
            // 300) and swipe up at (400, 700), since SwipeLength is 400.
            var start = new Vector2(Screen.width / 2f, Screen.height / 2f);
            Press(TouchPhase.Began, start);
            // A tap passes a zero offset, so it is Began then Ended at one point over two frames,
            // with no Moved phase.
            if (offset.magnitude > 0f)
            {
                Press(TouchPhase.Moved, start + offset);
            }
            Press(TouchPhase.Ended, start + offset);
            // Clearing the touches keeps the Ended touch from being seen again in the Settle
            // frame.
            Input.touches = new Touch[0];
            Settle();
        }

        private void Press(TouchPhase phase, Vector2 position)
        {
            // Each phase replaces the whole touch array with the single finger 0 and lasts exactly
            // one frame.
            Input.touches = new[] { new Touch { fingerId = 0, phase = phase, position = position, tapCount = 1 } };
            Frames(1);
        }

        private static void Look()
        {
            Console.WriteLine("Scene: " + Application.loadedLevelName);
            // Texts whose parent has a Button are left out here, because they appear as that
            // button's caption under Buttons.
            var texts = Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != "" && (t.transform.parent == null || t.transform.parent.GetComponent<Button>() == null));
            Console.WriteLine("Texts: " + string.Join(" | ", texts.Select(t => t.gameObject.name + " \"" + t.text.Replace('\n', ' ') + "\"")));
            var buttons = Object.FindObjectsOfType<Button>().Where(b => b.enabled);
            // A button is listed by its caption, or by its object name if it has none; click
            // accepts either.
            Console.WriteLine("Buttons: " + string.Join(", ", buttons.Select(b => (Caption(b.gameObject) ?? b.gameObject.name) + (b.interactable ? "" : " (locked)"))));
            Console.WriteLine("Toggles: " + string.Join(", ", Object.FindObjectsOfType<Toggle>().Select(t => t.gameObject.name + (t.isOn ? " on" : " off"))));
            Console.WriteLine("Fields: " + string.Join(", ", Object.FindObjectsOfType<InputField>().Select(f => f.gameObject.name + " \"" + f.text + "\"")
                .Concat(Object.FindObjectsOfType<Dropdown>().Select(d => d.gameObject.name + " \"" + d.options[d.value].text + "\""))));
            // Images on buttons are skipped, since SceneParts.Button adds an Image to every
            // button.
            var images = Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.GetComponent<Button>() == null);
            Console.WriteLine("Images: " + string.Join(", ", images.Select(i => i.gameObject.name)));
            var hero = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
            if (hero != null)
            {
                Console.WriteLine("Hero at " + hero.transform.position);
                var tags = new[] { ItemTags.EnemytItem, ItemTags.GoldPointItem, ItemTags.SilverPointItem, ItemTags.LiveItem, ItemTags.FinishItem };
                // Only tagged items with a greater z than the hero, nearest first and at most
                // five.
                var ahead = tags.SelectMany(GameObject.FindGameObjectsWithTag).Where(g => g.transform.position.z > hero.transform.position.z)
                    .OrderBy(g => g.transform.position.z).Take(5);
                Console.WriteLine("Ahead: " + string.Join(", ", ahead.Select(g => g.tag + " at " + g.transform.position)));
            }
            if (GameManager.instance != null)
            {
                var score = GameManager.instance.Score;
                Console.WriteLine("Score: " + score.Points + " points, level " + score.Level + ", " + score.Live + " lives");
            }
        }
    }
}
