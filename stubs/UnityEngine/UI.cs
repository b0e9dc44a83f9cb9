// Stand-in for the Unity engine: the UI components the scripts use (no drawing) and the scene manager.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Toggle : Behaviour
    {
        public bool isOn { get; set; }
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    // Imported by InputManager; nothing in it is used.
    internal static class Unused
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        internal static Scene active;

        // Raised after a scene is loaded, for the host to build that scene's objects.
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Destroys the current scene's objects, then makes the named scene the active one.
        public static void LoadScene(string sceneName)
        {
            Host.Clear();
            active = new Scene { name = sceneName };
            if (sceneLoaded != null)
            {
                sceneLoaded(active, LoadSceneMode.Single);
            }
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
