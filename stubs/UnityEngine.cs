// A plain stand-in for the Unity engine: only the members that the scripts of src/ call, plus
// Player, which begins a scene and plays its frames as the engine's player loop does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.ActiveComponents().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// There is one scene, so every object lives as long as it does.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>
    /// Receives Awake, OnEnable, Start and Update by name, public or private, as the engine sends them.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool Awoken;
        internal bool Started;

        internal void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();

        internal readonly List<Component> Components = new List<Component>();

        public string name;

        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Scene.Add(this);
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return Scene.Where(go => go.activeSelf).SelectMany(go => go.Components);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            Components.Add(component);
            if (activeSelf)
            {
                Enable(component as MonoBehaviour);
            }

            return component;
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Each behaviour gets Awake the first time its object becomes active, and OnEnable every time.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }

            activeSelf = value;
            if (value)
            {
                foreach (Component component in Components.ToList())
                {
                    Enable(component as MonoBehaviour);
                }
            }
        }

        private static void Enable(MonoBehaviour behaviour)
        {
            if (behaviour == null)
            {
                return;
            }

            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                behaviour.SendMessage("Awake");
            }

            behaviour.SendMessage("OnEnable");
        }
    }

    /// <summary>
    /// The engine's player loop: begins a scene and plays one frame at a time.
    /// </summary>
    public static class Player
    {
        internal static readonly Stopwatch Clock = Stopwatch.StartNew();
        internal static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        internal static bool QuitRequested;

        /// <summary>
        /// Begins an empty scene; the objects of the one before are no longer found.
        /// </summary>
        public static void NewScene()
        {
            GameObject.Scene.Clear();
            QuitRequested = false;
            Clock.Restart();
        }

        /// <summary>
        /// Plays one frame with the given keys held down: Start for each active behaviour that has
        /// not started, then Update. Returns false once Application.Quit has been called.
        /// </summary>
        public static bool Frame(params KeyCode[] heldKeys)
        {
            HeldKeys.UnionWith(heldKeys);
            List<MonoBehaviour> behaviours = GameObject.ActiveComponents().OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.Started))
            {
                behaviour.Started = true;
                behaviour.SendMessage("Start");
            }

            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeSelf))
            {
                behaviour.SendMessage("Update");
            }

            HeldKeys.Clear();
            return !QuitRequested;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Player.HeldKeys.Contains(key);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The player ends after the current frame.
        /// </summary>
        public static void Quit()
        {
            Player.QuitRequested = true;
        }
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)Player.Clock.Elapsed.TotalSeconds; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color green
        {
            get { return new Color(0f, 1f, 0f, 1f); }
        }

        public static Color red
        {
            get { return new Color(1f, 0f, 0f, 1f); }
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }
    }

    /// <summary>
    /// Kept in the file PlayerPrefs.txt in the working directory, one "key TAB value" a line.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static readonly Dictionary<string, string> _values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('\t', 2)).ToDictionary(parts => parts[0], parts => parts[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            string text;
            int value;
            return _values.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(FileName, _values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }
    }
}
