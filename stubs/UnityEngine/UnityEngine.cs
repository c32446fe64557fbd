// A plain stand-in for the Unity engine, which can't be had here: the members the scripts call,
// written from their callers, and a game clock (Engine) that the host runs in Unity's place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object obj)
        {
            // Only a null reference is false here; Unity also treats a destroyed object as false.
            return !ReferenceEquals(obj, null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.sceneObjects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // The scene's object of that name, active or not.
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find returns only active objects.
            return Engine.sceneObjects.Find(obj => obj.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1);
        }

        // A repeatRate below 0 calls it once.
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.PendingInvoke { target = this, methodName = methodName, due = Engine.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(invoke => invoke.target == this && invoke.methodName == methodName);
        }
    }

    // The game clock, for the host: Unity runs this loop itself. Start runs each component's Start once;
    // Wait lets time pass in fixed steps, each calling every FixedUpdate, then the invokes come due, then Update.
    public static class Engine
    {
        public const double fixedDeltaTime = 0.02;

        internal class PendingInvoke
        {
            public MonoBehaviour target;
            public string methodName;
            public double due;
            public double repeatRate;
        }

        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static long steps;

        public static double time
        {
            get { return steps * fixedDeltaTime; }
        }

        // The scene's objects, in the order they were made.
        public static IReadOnlyList<GameObject> objects
        {
            get { return sceneObjects; }
        }

        public static void Start()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        public static void Wait(double seconds)
        {
            Start();
            for (long step = (long)Math.Ceiling(seconds / fixedDeltaTime - 1e-6); step > 0; step--)
            {
                steps++;
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    Call(behaviour, "FixedUpdate");
                }
                foreach (PendingInvoke invoke in invokes.ToArray())
                {
                    if (!invokes.Contains(invoke) || invoke.due > time + 1e-9)
                    {
                        continue;
                    }
                    if (invoke.repeatRate < 0)
                    {
                        invokes.Remove(invoke);
                    }
                    else
                    {
                        invoke.due += invoke.repeatRate;
                    }
                    Call(invoke.target, invoke.methodName);
                }
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    Call(behaviour, "Update");
                }
            }
        }

        // Drops the scene's objects and pending invokes, so that a new scene can be loaded.
        public static void Clear()
        {
            sceneObjects.Clear();
            invokes.Clear();
        }

        static MonoBehaviour[] Behaviours()
        {
            return sceneObjects.SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToArray();
        }

        internal static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public static class Application
    {
        // Raised by Quit: the host stops on it.
        public static event Action quitting;

        public static void OpenURL(string url)
        {
            // The URL is only printed here; Unity opens it.
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and are lost at exit; Unity saves them between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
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

// For the scripts' using lines: nothing in them is called.
namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Networking { }
namespace UnityEngine.Events { }
