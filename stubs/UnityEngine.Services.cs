// Stand-in for the Unity engine's services (UnityEngine): logging, input, saved preferences, resources,
// JSON, the application, and plain components that keep what they are told (no sound, no physics,
// no Android runtime).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }

    public enum KeyCode { Space, Escape }

    /// <summary>The start program sets the keys and the mouse for one frame.</summary>
    public static class Input
    {
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static Vector3 mousePosition;
        public static float mouseX;
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : 0;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Application
    {
        public static string dataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string persistentDataPath = Path.Combine(dataPath, "save");
        public static string identifier = "com.DefaultCompany.city";
        /// <summary>Set by Quit; the start program ends when it sees it.</summary>
        public static bool quitting;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quitting = true;
    }

    /// <summary>Kept in a file under persistentDataPath, written at each change.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static Store store;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Store Prefs
        {
            get
            {
                if (store == null) store = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(File), JsonUtility.options) : new Store();
                return store;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Prefs.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Prefs.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Prefs.strings[key] = value; Save(); }
        public static void DeleteAll() { store = new Store(); Save(); }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs, JsonUtility.options));
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>Registered by the start program by name.</summary>
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        /// <summary>A text file gives a TextAsset read afresh, an image the same Sprite each time.</summary>
        public static Object Load(string path, Type type)
        {
            if (type.IsAssignableFrom(typeof(GameObject)) && prefabs.TryGetValue(path, out var prefab)) return prefab;
            if (type.IsAssignableFrom(typeof(Sprite)) && sprites.TryGetValue(path, out var sprite)) return sprite;
            string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            if (file.EndsWith(".png")) return type.IsAssignableFrom(typeof(Sprite)) ? sprites[path] = new Sprite { name = name } : null;
            return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset { name = name, text = System.IO.File.ReadAllText(file) } : null;
        }
    }

    public static class JsonUtility
    {
        internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj, bool prettyPrint) => JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions(options) { WriteIndented = prettyPrint });
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 force;
        public void AddForce(Vector3 f) => force += f;
    }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string animation) { playing = animation; return true; }
    }

    public struct AnimatorStateInfo
    {
        public string state;
        public float normalizedTime;
        public bool IsName(string name) => state == name;
    }

    /// <summary>No controller here: a state changes only by Play.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
        string state = "idle";
        float since;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? v : 0;
        public void Play(string stateName) { state = stateName; since = Time.time; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state, normalizedTime = Time.time - since };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        public float volume = 1;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>There is no Android runtime here: a call is printed and gives null.</summary>
    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className) => this.className = className;
        public T GetStatic<T>(string fieldName) { Console.WriteLine("Android " + className + "." + fieldName); return default; }
        public void CallStatic(string methodName, params object[] args) => Console.WriteLine("Android " + className + "." + methodName + "()");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
