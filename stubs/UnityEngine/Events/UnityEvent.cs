// Stand-in for Unity's UnityEvent: listeners called in order, each as script code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var listener in _listeners.ToArray())
            {
                Engine.Guard(() => listener());
            }
        }

        /// <summary>
        /// A copy whose listeners on copied objects call the copies instead.
        /// </summary>
        internal UnityEvent Remap(IDictionary<Object, Object> map)
        {
            var copy = new UnityEvent();
            copy._listeners.AddRange(_listeners.Select(l => l.Target is Object target && map.TryGetValue(target, out var mapped)
                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, l.Method)
                : l));
            return copy;
        }
    }
}
