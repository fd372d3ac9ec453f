// Stand-in for Unity's runtime services that the scripts call: Time, Input, Random, Resources,
// PlayerPrefs, Debug, Application, Screen, Camera, Renderer, Material, AudioSource, SceneManager.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float timeScale = 1f;
    }

    public enum KeyCode
    {
        Escape = 27,
        W = 119,
        KeypadEnter = 271,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();

        public static int touchCount { get { return touchList.Count; } }

        public static Touch[] touches { get { return touchList.ToArray(); } }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // NextDouble never reaches 1, so max itself is never returned, whereas Unity's float
            // Range includes max.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Resources
    {
        /// <summary>The prefab that the host registered under this path, else null.</summary>
        public static Object Load(string path)
        {
            Engine.prefabs.TryGetValue(path, out GameObject prefab);
            return prefab;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Ended = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable sizes; Unity's Screen.width and Screen.height are read-only and follow
        /// the actual window.
        /// </summary>
        public static int width = 800;
        public static int height = 480;
    }

    public class Camera : Component
    {
        public float orthographicSize = 2.4f;

        /// <summary>The first active camera in the scene.</summary>
        public static Camera main
        {
            get
            {
                // Any active camera qualifies; Unity's Camera.main returns only an enabled camera
                // tagged MainCamera.
                foreach (GameObject go in Engine.objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        /// <summary>Half the view's width in world units.</summary>
        private float halfWidth
        {
            get { return orthographicSize * Screen.width / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // Maps as an orthographic camera looking down +z and ignores the camera's rotation,
            // which Unity's ScreenToWorldPoint takes into account.
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        /// <summary>A unit-sized object around the point overlaps the view.</summary>
        internal bool Sees(Vector3 p)
        {
            Vector3 c = transform.position;
            return Math.Abs(p.x - c.x) <= halfWidth + 0.5f && Math.Abs(p.y - c.y) <= orthographicSize + 0.5f;
        }
    }

    public class Material
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material()
        {
        }

        public Material(Material source)
        {
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public void SetTextureOffset(string name, Vector2 offset)
        {
            offsets[name] = offset;
        }

        public Vector2 GetTextureOffset(string name)
        {
            offsets.TryGetValue(name, out Vector2 offset);
            return offset;
        }
    }

    /// <summary>Draws nothing; it tells its object when it comes into or leaves the main camera's view.</summary>
    public class Renderer : Component
    {
        internal bool visible;

        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // No sound plays and isPlaying never turns false again; in Unity it goes false when
            // the clip ends.
            isPlaying = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the frame's end the scene is emptied and the host's builder runs.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}
