// Stand-in for the Unity engine's player loop and its services: frames, scene loading, input,
// time, screen, saved preferences, camera and audio. The host drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<KeyValuePair<Behaviour, IEnumerator>> Coroutines = new List<KeyValuePair<Behaviour, IEnumerator>>();
        private static Action<int> _builder;
        internal static int PendingScene = -1;
        internal static bool Loading;

        public static IEnumerable<GameObject> Roots
        {
            get { return GameObject.All.Where(g => g.transform.parent == null).ToArray(); }
        }

        /// <summary>
        /// Destroys every object and loads scene 0 with the host's builder, which builds a scene
        /// by its build index.
        /// </summary>
        public static void Start(Action<int> builder)
        {
            foreach (var root in Roots)
            {
                Object.Destroy(root);
            }
            Coroutines.Clear();
            _builder = builder;
            Load(0);
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b._started))
            {
                if (behaviour._live)
                {
                    behaviour._started = true;
                    var routine = Send(behaviour, "Start") as IEnumerator;
                    if (routine != null && Step(routine))
                    {
                        Coroutines.Add(new KeyValuePair<Behaviour, IEnumerator>(behaviour, routine));
                    }
                }
            }
            Send("Update");
            foreach (var coroutine in Coroutines.ToArray())
            {
                var wait = coroutine.Value.Current as WaitForSeconds;
                if (!coroutine.Key.gameObject.activeInHierarchy || wait != null && (wait._seconds -= deltaTime) > 0)
                {
                    continue;
                }
                if (coroutine.Key._destroyed || !Step(coroutine.Value))
                {
                    Coroutines.Remove(coroutine);
                }
            }
            Send("LateUpdate");
            if (PendingScene >= 0)
            {
                foreach (var root in Roots.Where(r => !r._kept))
                {
                    Object.Destroy(root);
                }
                Load(PendingScene);
            }
        }

        internal static void Refresh(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.GetComponents<Behaviour>())
            {
                behaviour.Refresh();
            }
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                Refresh(gameObject.transform.GetChild(i).gameObject);
            }
        }

        internal static object Send(Behaviour target, string message)
        {
            MethodInfo method = null;
            for (var type = target.GetType(); method == null && type != null; type = type.BaseType)
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            try
            {
                return method == null ? null : method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
                return null;
            }
        }

        private static void Send(string message)
        {
            foreach (var behaviour in Behaviours().Where(b => b._started))
            {
                if (behaviour._live)
                {
                    Send(behaviour, message);
                }
            }
        }

        private static Behaviour[] Behaviours()
        {
            return GameObject.All.ToArray().SelectMany(g => g.GetComponents<Behaviour>()).ToArray();
        }

        private static bool Step(IEnumerator routine)
        {
            try
            {
                return routine.MoveNext();
            }
            catch (Exception e)
            {
                Log(e);
                return false;
            }
        }

        private static void Log(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        private static void Load(int index)
        {
            PendingScene = -1;
            Loading = true;
            try
            {
                _builder(index);
            }
            finally
            {
                Loading = false;
            }
            foreach (var root in Roots)
            {
                Refresh(root);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public enum DeviceOrientation
    {
        Unknown,
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        FaceUp,
        FaceDown
    }

    /// <summary>
    /// The host sets the touches of each frame and the device's orientation.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static DeviceOrientation deviceOrientation;

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Player360");
    }

    /// <summary>
    /// Kept in PlayerPrefs.txt under Application.persistentDataPath, a "key=value" line each.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        public static int GetInt(string key)
        {
            int value;
            Load().TryGetValue(key, out value);
            return value;
        }

        public static bool HasKey(string key)
        {
            return Load().ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            var prefs = Load();
            prefs[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        private static Dictionary<string, int> Load()
        {
            var lines = File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0];
            return lines.Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9;

        /// <summary>
        /// The first enabled camera on an active object.
        /// </summary>
        public static Camera main
        {
            get { return GameObject.All.SelectMany(g => g.GetComponents<Camera>()).FirstOrDefault(c => c._live); }
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// With playOnAwake it plays, and its time advances with the frames until the clip's end.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float time;
        private bool _playing;

        private void Awake()
        {
            _playing = playOnAwake;
        }

        private void Update()
        {
            if (_playing)
            {
                time = Math.Min(time + Time.deltaTime, clip.length);
                _playing = time < clip.length;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.PendingScene = sceneBuildIndex;
        }
    }
}
