// The engine stand-in's own loop, in Unity's place: it keeps the scene's objects, runs a frame
// (Start, FixedUpdate and physics, Update, coroutines, LateUpdate, OnGUI, due Destroys, then a
// pending scene load), copies hierarchies for Instantiate, catches script exceptions, prints each
// effect a person would see or hear, and resets everything for a test.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.Events;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static string pendingScene;
        private static readonly List<(MonoBehaviour Owner, IEnumerator Routine, int Frame)> _coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        private static readonly List<(Object Target, float Time)> _destroys = new List<(Object, float)>();
        private static readonly List<Action> _posted = new List<Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        private static int _frame;

        /// <summary>
        /// Seconds of one frame before timeScale.
        /// </summary>
        public static float StepTime = 1f / 30f;

        /// <summary>
        /// Builds the named scene when a load takes effect; the host's scene builders.
        /// </summary>
        public static Action<string> SceneBuilder;

        /// <summary>
        /// Every line printed since the last reset.
        /// </summary>
        public static readonly List<string> Output = new List<string>();

        public static void Print(string line)
        {
            Output.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>
        /// Runs the action at the start of the next frame, as an SDK's callback reaches Unity.
        /// </summary>
        public static void Post(Action action)
        {
            lock (_posted)
            {
                _posted.Add(action);
            }
        }

        public static void Frame()
        {
            _frame++;
            Time.time += Time.deltaTime;
            Action[] posted;
            lock (_posted)
            {
                posted = _posted.ToArray();
                _posted.Clear();
            }
            foreach (var action in posted)
            {
                Guard(action);
            }
            RunStarts();
            // FixedUpdate is sent once per frame here, and each rigid body then steps once; Unity
            // runs FixedUpdate and physics zero or more times a frame on a fixed timestep.
            Broadcast("FixedUpdate");
            foreach (var body in ActiveObjects().SelectMany(g => g.components).OfType<Rigidbody>().ToArray())
            {
                body.Step();
            }
            Broadcast("Update");
            foreach (var coroutine in _coroutines.ToArray())
            {
                // Whatever a routine yields, it resumes on the next frame, so a yielded
                // WaitForSeconds or nested coroutine is not waited on as Unity would wait on it.
                if (coroutine.Frame < _frame && (!coroutine.Owner.gameObject.activeInHierarchy || coroutine.Owner.destroyed || !Step(coroutine.Routine)))
                {
                    _coroutines.Remove(coroutine);
                }
            }
            Broadcast("LateUpdate");
            GUI.Labels.Clear();
            // OnGUI is sent once a frame; Unity may send it several times a frame, once per GUI
            // event.
            Broadcast("OnGUI");
            var due = _destroys.FindAll(d => d.Time <= Time.time + 1E-4f);
            _destroys.RemoveAll(d => d.Time <= Time.time + 1E-4f);
            due.ForEach(d => DestroyNow(d.Target));
            LoadPendingScene();
        }

        /// <summary>
        /// Back to a new start: no objects, time, input, callbacks, saved settings cache or
        /// stand-in state left over.
        /// </summary>
        public static void Reset()
        {
            foreach (var gameObject in objects)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            behaviours.Clear();
            _coroutines.Clear();
            _destroys.Clear();
            lock (_posted)
            {
                _posted.Clear();
            }
            Output.Clear();
            pendingScene = null;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.Reset();
            Application.Reset();
            PlayerPrefs.Reset();
            Social.Reset();
            CrossPlatformInputManager.Reset();
            Chartboost.Reset();
            InterstitialAd.NoFill = false;
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(g => g.activeInHierarchy).ToArray();
        }

        private static void RunStarts()
        {
            var found = true;
            while (found)
            {
                found = false;
                foreach (var behaviour in behaviours.Where(b => b.awoken && !b.started && b.isActiveAndEnabled).ToArray())
                {
                    found = behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        private static void Broadcast(string method)
        {
            foreach (var behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, method);
                }
            }
        }

        /// <summary>
        /// Wakes each script of an active object, and of its active children, the first time.
        /// </summary>
        internal static void Awaken(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.awoken && !behaviour.destroyed)
                {
                    behaviour.awoken = true;
                    // Only Awake is sent; Unity also sends OnEnable right after Awake to an
                    // enabled script.
                    Send(behaviour, "Awake");
                }
            }
            foreach (var child in gameObject.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        /// <summary>
        /// Calls a script's method by name, private ones too; false when it has none.
        /// </summary>
        internal static bool Send(MonoBehaviour target, string name, object argument = null)
        {
            var key = (target.GetType(), name);
            if (!_methods.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                _methods[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                // Invoking an iterator method runs none of its body, so a Start written as an
                // IEnumerator does nothing here, while Unity runs it as a coroutine.
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ReportException(e.InnerException);
            }
            return true;
        }

        /// <summary>
        /// Runs a callback as Unity runs script code: an exception is reported and play goes on.
        /// </summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                ReportException(e);
            }
        }

        private static void ReportException(Exception e)
        {
            var condition = e.GetType().Name + ": " + e.Message;
            Print("Exception: " + condition);
            Application.Log(condition, e.StackTrace ?? "", LogType.Exception);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (Step(routine))
            {
                _coroutines.Add((owner, routine, _frame));
            }
        }

        private static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                ReportException(e);
                return false;
            }
        }

        internal static void DestroyLater(Object target, float delay)
        {
            _destroys.Add((target, Time.time + delay));
        }

        private static void DestroyNow(Object target)
        {
            if (target == null)
            {
                return;
            }
            if (target is GameObject gameObject)
            {
                foreach (var child in gameObject.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var component in gameObject.components.ToArray())
                {
                    DestroyNow(component);
                }
                gameObject.transform.Link(null);
                objects.Remove(gameObject);
            }
            else if (target is MonoBehaviour behaviour)
            {
                behaviours.Remove(behaviour);
                if (behaviour.awoken)
                {
                    // Only OnDestroy is sent; Unity sends OnDisable first to a script that was
                    // enabled and active.
                    Send(behaviour, "OnDestroy");
                }
                behaviour.gameObject.components.Remove(behaviour);
            }
            target.destroyed = true;
        }

        private static void LoadPendingScene()
        {
            var name = pendingScene;
            if (name == null)
            {
                return;
            }
            pendingScene = null;
            foreach (var gameObject in objects.Where(g => g.transform.parent == null && !g.keep).ToArray())
            {
                DestroyNow(gameObject);
            }
            Application.loadedLevelName = name;
            Print("Scene loaded: " + name);
            SceneBuilder?.Invoke(name);
        }

        /// <summary>
        /// Copies a hierarchy: each component made anew, then given the fields Unity serialises,
        /// with references into the original pointing at their copies.
        /// </summary>
        internal static T Clone<T>(T original, Action<Transform> place) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray())
            {
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly && !field.IsNotSerialized)
                        {
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            place?.Invoke(copy.transform);
            Awaken(copy);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (var child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.Link(copy.transform);
            }
            return copy;
        }

        private static object Remap(object value, IDictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object obj:
                    return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                case UnityEvent unityEvent:
                    return unityEvent.Remap(map);
                case Array array:
                    var arrayCopy = (Array)array.Clone();
                    for (var i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(Remap(array.GetValue(i), map), i);
                    }
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list)
                    {
                        listCopy.Add(Remap(item, map));
                    }
                    return listCopy;
                default:
                    // Any other class instance, such as a plain serialisable class, stays shared
                    // with the original; Unity's Instantiate gives the copy its own instance.
                    return value;
            }
        }
    }
}
