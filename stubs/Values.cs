// Stand-in for Unity's UnityEngine value types and static services (colours, vectors, maths, random
// numbers, input, logging, application and JSON). Unity is not on these machines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Color : IEquatable<Color>
    {
        public float r;
        public float g;
        /// <summary>
        /// Compares the four channels exactly through Equals, unlike Unity, whose Color == treats
        /// colours that differ by less than a small tolerance as equal.
        /// </summary>
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f); }
        }

        public static Color black
        {
            get { return new Color(0f, 0f, 0f); }
        }

        public static bool operator ==(Color x, Color y)
        {
            return x.Equals(y);
        }

        public static bool operator !=(Color x, Color y)
        {
            return !x.Equals(y);
        }

        public bool Equals(Color other)
        {
            return r == other.r && g == other.g && b == other.b && a == other.a;
        }

        public override bool Equals(object obj)
        {
            return obj is Color other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(r, g, b, a);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector3Int : IEquatable<Vector3Int>
    {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public bool Equals(Vector3Int other)
        {
            return x == other.x && y == other.y && z == other.z;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector3Int other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct BoundsInt
    {
        public Vector3Int position;
        public Vector3Int size;

        public IEnumerable<Vector3Int> allPositionsWithin
        {
            get
            {
                List<Vector3Int> positions = new List<Vector3Int>();
                for (int z = position.z; z < position.z + size.z; z++)
                {
                    for (int y = position.y; y < position.y + size.y; y++)
                    {
                        for (int x = position.x; x < position.x + size.x; x++)
                        {
                            positions.Add(new Vector3Int(x, y, z));
                        }
                    }
                }
                return positions;
            }
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        /// <summary>
        /// Reseeds a System.Random, so a seed yields other numbers here than it would from Unity's
        /// own generator.
        /// </summary>
        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    // Only the left mouse button is simulated. The "Down" calls hold true for the frame it happened in.
    public static class Input
    {
        static bool held;
        static bool pressed;
        static KeyCode? keyPressed;

        public static Vector3 mousePosition { get; set; }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keyPressed == key;
        }

        public static void SetMouseButton(bool down)
        {
            pressed = down && !held;
            held = down;
        }

        public static void PressKey(KeyCode key)
        {
            keyPressed = key;
        }

        internal static void EndFrame()
        {
            pressed = false;
            keyPressed = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("warning: " + message);
        }
    }

    public static class Application
    {
        static string dataPath;

        public static event Action quitting;

        // A per-user folder; a test may point it elsewhere.
        public static string persistentDataPath
        {
            get
            {
                dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "mapPainter");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        /// <summary>
        /// Only raises quitting and leaves the process running, unlike a built Unity player, which
        /// shuts down.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    // Public fields of serializable classes, as Unity writes them.
    public static class JsonUtility
    {
        /// <summary>
        /// Writes public fields and public properties, unlike Unity's JsonUtility, which writes no
        /// properties, also writes private fields marked SerializeField, and skips nested classes
        /// without the Serializable attribute.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint });
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
