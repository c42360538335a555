// Stand-in for Unity's events, UI widgets and event system. Unity is not on these machines: the
// widgets hold their state and run their listeners, and nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> listeners = new List<Action>();

        public void AddListener(Action call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (Action call in listeners.ToArray())
            {
                call();
            }
        }

        internal UnityEvent Copy()
        {
            return new UnityEvent { listeners = new List<Action>(listeners) };
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Action<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class InputField : Component
    {
        string value = "";
        public UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public string text
        {
            get { return value; }
            set { this.value = value ?? ""; }
        }
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
    }

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();

        internal override Component Clone()
        {
            Button copy = (Button)base.Clone();
            copy.onClick = onClick.Copy();
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        // There is no screen layout: whoever moves the pointer says whether it is over a UI element.
        public bool pointerOverUI;

        public bool IsPointerOverGameObject()
        {
            return pointerOverUI;
        }
    }
}
