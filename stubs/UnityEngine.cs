// Stand-in for the Unity engine, which does not run here: only the members that the game's scripts
// and the host example call. It holds one scene of GameObjects, calls each MonoBehaviour's Awake,
// Start and Update by name as the engine does, runs Invoke on scaled game time, and keeps PlayerPrefs
// in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The engine's player loop, driven by the host: it loads the scene that buildScene creates and
    /// runs its frames.
    /// </summary>
    public static class Engine
    {
        public static Action buildScene;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static double time;
        static bool loadRequested;

        /// <summary>Drops the scene's objects with their pending Invokes, builds it again and starts it.</summary>
        public static void LoadScene()
        {
            objects.Clear();
            invokes.Clear();
            buildScene();
            Send("Awake", true);
            Send("Start", false);
        }

        /// <summary>
        /// One frame: Update, then the Invokes that are due, then a scene load asked for during it;
        /// true when it loaded the scene.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Send("Update", false);
            var due = invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList();
            foreach (var invoke in due)
            {
                invokes.Remove(invoke);
                invoke.behaviour.Call(invoke.method);
            }
            Input.pressed = null;
            if (!loadRequested)
            {
                return false;
            }
            loadRequested = false;
            LoadScene();
            return true;
        }

        internal static void Invoke(MonoBehaviour behaviour, string method, float delay)
        {
            invokes.Add((behaviour, method, time + delay));
        }

        internal static void RequestLoad()
        {
            loadRequested = true;
        }

        static void Send(string method, bool evenWhenInactive)
        {
            foreach (MonoBehaviour behaviour in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (evenWhenInactive || (behaviour.enabled && behaviour.gameObject.activeSelf))
                {
                    behaviour.Call(method);
                }
            }
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls methodName of this behaviour after time seconds of scaled game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        internal void Call(string method)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                info?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    public class Animator : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Material
    {
        public string name;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        /// <summary>The key that went down in this frame, set by the host.</summary>
        public static KeyCode? pressed;

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed == key;
        }
    }

    /// <summary>Kept in a file of key=value lines: read by Open, written by Save and on quitting.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('=');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Engine.RequestLoad();
        }

        /// <summary>No browser here: it prints the address.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestLoad();
        }
    }
}
