// Stand-in for the Unity engine: time, input, files, settings, assets, audio and animator parameters.
// Nothing is drawn and no sound is played; assets are read as files from the Resources folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Host.time; } }
        public static float timeScale { get; set; } = 1f;
    }

    // Virtual buttons fed by Host.Hold: Horizontal (Left/Right), Vertical (Up/Down), A, B, C.
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> previous = new HashSet<string>();

        /// <summary>
        /// An undefined button name reads false here, where Unity throws an ArgumentException for a
        /// button not set up in the Input Manager.
        /// </summary>
        private static bool Held(HashSet<string> keys, string buttonName)
        {
            if (buttonName == "Horizontal")
            {
                return keys.Contains("Left") || keys.Contains("Right");
            }
            if (buttonName == "Vertical")
            {
                return keys.Contains("Up") || keys.Contains("Down");
            }
            return keys.Contains(buttonName);
        }

        public static bool GetButton(string buttonName)
        {
            return Held(held, buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return Held(held, buttonName) && !Held(previous, buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return !Held(held, buttonName) && Held(previous, buttonName);
        }

        /// <summary>
        /// Jumps straight to -1, 0 or 1 with no smoothing, unlike Unity's keyboard axes, and any
        /// name but Horizontal reads Up and Down, where Unity throws for an axis not set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            string plus = axisName == "Horizontal" ? "Right" : "Up";
            string minus = axisName == "Horizontal" ? "Left" : "Down";
            return (held.Contains(plus) ? 1f : 0f) - (held.Contains(minus) ? 1f : 0f);
        }
    }

    public static class Application
    {
        // The project's src/Assets, or UNITY_DATA_PATH.
        public static string dataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); path == null && d != null; d = d.Parent)
                {
                    if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets")))
                    {
                        path = Path.Combine(d.FullName, "src", "Assets");
                    }
                }
                return path;
            }
        }

        // A writable folder for the saves, or UNITY_PERSISTENT_DATA_PATH.
        public static string persistentDataPath
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityGame");
            }
        }

        /// <summary>
        /// Only prints the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values, where Unity gives the current screen size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Debug
    {
        /// <summary>
        /// Empty: Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, where Unity keeps prefs on disk between runs.
        /// </summary>
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also handles public properties and skips private fields, unlike Unity's
        /// JsonUtility, which takes public and [SerializeField] fields and no properties.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class Resources
    {
        // A TextAsset from Resources/<path>.json or .txt under Application.dataPath; null for any other asset.
        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static Object Load(string path)
        {
            foreach (string ext in new[] { ".json", ".txt" })
            {
                string file = Path.Combine(Application.dataPath, "Resources", path + ext);
                if (File.Exists(file))
                {
                    return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        private readonly string text;

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>
        /// No sound plays, and isPlaying stays true after the clip ends, where Unity clears it when
        /// a non-looping clip finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    // Keeps its parameters; a trigger reads true through GetBool until ResetTrigger. No clips, no states.
    public class Animator : Behaviour
    {
        [NonSerialized] private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public float speed { get; set; } = 1f;

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public void ResetTrigger(string name)
        {
            parameters.Remove(name);
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is bool b && b;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
    }
}
