// Stand-in for Unity's UnityEngine.SceneManagement. Unity is not on these machines: a scene is
// built by the code registered under its name, and a load replaces the objects and coroutines of
// the scene at the start of the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string activeName = "";
        static string pending;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static bool building;

        // Unity's build list: the code that builds each scene.
        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static void LoadScene(string name)
        {
            pending = name;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = activeName };
        }

        internal static void LoadPending()
        {
            string name = pending;
            pending = null;
            if (name == null)
            {
                return;
            }
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogWarning("Scene '" + name + "' is not in the build.");
                return;
            }
            objects = new List<GameObject>();
            coroutines = new List<IEnumerator>();
            activeName = name;
            building = true;
            build();
            building = false;
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>())
                {
                    behaviour.Call("Awake");
                }
            }
        }
    }
}
