// Stand-in for Unity's UnityEngine core: objects, components, behaviours and the player loop.
// Unity is not on these machines; only the members that the scripts and the example call are here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        // Copies the object with its components and children, each copy with its own listeners.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return original.Copy(parent);
        }

        /// <summary>
        /// A GameObject and its children leave the scene at once, and any other object is only
        /// flagged. Unity instead removes the object, component or not, at the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.Remove();
            obj.destroyed = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            return ReferenceEquals(x, y) || x is null && y.destroyed || y is null && x.destroyed;
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            SceneManager.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            // Searches inactive children too, unlike Unity, which by default skips components on
            // inactive objects.
            return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            // A scene's behaviours wake once the scene is wired; one added later wakes at once.
            if (component is MonoBehaviour behaviour && !SceneManager.building)
            {
                behaviour.Call("Awake");
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            copy.transform.parent = parent;
            foreach (Component component in components.Where(c => c != transform))
            {
                copy.Attach(component.Clone());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Remove()
        {
            transform.parent = null;
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            SceneManager.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // Enumerates a copy, so that a loop may destroy the children as it goes.
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        // Runs the coroutine up to its first yield, then once a frame after Update until it ends.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                SceneManager.coroutines.Add(routine);
            }
        }

        public void StopCoroutine(IEnumerator routine)
        {
            SceneManager.coroutines.Remove(routine);
        }

        internal void Call(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public static class PlayerLoop
    {
        // One frame: a pending scene load, Start on new behaviours, Update on active ones, then the coroutines.
        public static void RunFrame()
        {
            SceneManager.LoadPending();
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                behaviour.Call("Update");
            }
            foreach (IEnumerator routine in SceneManager.coroutines.ToArray())
            {
                if (SceneManager.coroutines.Contains(routine) && !routine.MoveNext())
                {
                    SceneManager.coroutines.Remove(routine);
                }
            }
            Input.EndFrame();
        }
    }
}
