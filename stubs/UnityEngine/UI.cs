// Stand-in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events). Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T>(T arg);

    /// <summary>
    /// Only listeners added through AddListener are called. Unlike Unity's UnityEvent, there is no
    /// RemoveListener and no persistent listeners.
    /// </summary>
    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();

        public void AddListener(UnityAction<T> call) => listeners.Add(call);

        public void Invoke(T arg)
        {
            foreach (var call in listeners.ToArray())
                call(arg);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;

        /// <summary>Setting another value fires onValueChanged.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
