using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The pieces the placeholder scenes are made of: blank objects named as the scripts' fields.
    /// </summary>
    public static class SceneParts
    {
        /// <summary>
        /// A scene's root, inactive until the scene is built, so that every script wakes with its
        /// fields set.
        /// </summary>
        public static GameObject Root(string name)
        {
            var root = new GameObject(name, typeof(RectTransform));
            root.SetActive(false);
            return root;
        }

        /// <summary>
        /// An inactive holder for prefabs: what lies in it is neither awake nor found, only copied.
        /// </summary>
        public static Transform Prefabs(GameObject root)
        {
            var holder = Make("Prefabs", root.transform);
            holder.SetActive(false);
            return holder.transform;
        }

        public static GameObject Make(string name, Transform parent)
        {
            var gameObject = new GameObject(name, typeof(RectTransform));
            gameObject.transform.SetParent(parent, false);
            return gameObject;
        }

        /// <summary>
        /// A plain object in the world, not a UI one.
        /// </summary>
        public static GameObject Thing(string name, Transform parent, string tag = "Untagged")
        {
            var thing = new GameObject(name);
            thing.transform.SetParent(parent, false);
            thing.tag = tag;
            return thing;
        }

        public static Text Label(string name, Transform parent, string text = "")
        {
            var label = Make(name, parent).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Image Picture(string name, Transform parent)
        {
            return Make(name, parent).AddComponent<Image>();
        }

        /// <summary>
        /// A button showing caption, or its name, that calls onClick when given.
        /// </summary>
        public static Button Button(string name, Transform parent, UnityAction onClick, string caption = null)
        {
            var button = Make(name, parent).AddComponent<Button>();
            button.gameObject.AddComponent<Image>();
            if (onClick != null)
            {
                button.onClick.AddListener(onClick);
            }
            Label("Text", button.transform, caption ?? name);
            return button;
        }

        /// <summary>
        /// A blank box with a collider, tagged.
        /// </summary>
        public static GameObject Box(string name, Transform parent, string tag, Vector3 center, Vector3 size, bool trigger)
        {
            var box = Thing(name, parent, tag);
            var collider = box.AddComponent<BoxCollider>();
            collider.center = center;
            collider.size = size;
            collider.isTrigger = trigger;
            return box;
        }
    }
}
