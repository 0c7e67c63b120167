// A plain stand-in for the Unity engine: only the members that the scripts in src/, the host in example/ and
// the tests call, written from those calls. Renderer, mouse, saved progress and scene loading are the console:
// what the engine would draw or do shows as one line on standard output.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public static class Random
    {
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.Where(go => go.activeSelf && go.tag == tag).ToArray();
        }

        // Calls the method of that name, public or private, on each script of this object, as the engine calls
        // Start, Update, OnGUI and the trigger messages.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components)
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Collider : Component
    {
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine up to its first yield; no routine here has anything after its yield to resume.
        public void StartCoroutine(IEnumerator routine)
        {
            routine.MoveNext();
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return System.FormattableString.Invariant($"({x}, {y}, {width}, {height})");
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class GUI
    {
        public static GUISkin skin;

        // A click at a screen point (x to the right, y down), held for the next OnGUI pass; the first button
        // that holds it uses it up.
        public static (float x, float y)? click;

        public static void DrawTexture(Rect position, Texture image)
        {
            System.Console.WriteLine($"DrawTexture {image?.name} {position}");
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            System.Console.WriteLine($"Button {style.name} {position}");
            if (click is var (x, y) && x >= position.x && x < position.x + position.width
                && y >= position.y && y < position.y + position.height)
            {
                click = null;
                return true;
            }
            return false;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return saved.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            System.Console.WriteLine($"LoadLevel {index}");
        }
    }

    public enum AndroidActivityIndicatorStyle
    {
        InversedSmall
    }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
        {
            System.Console.WriteLine($"SetActivityIndicatorStyle {style}");
        }

        public static void StartActivityIndicator()
        {
            System.Console.WriteLine("StartActivityIndicator");
        }
    }
}
