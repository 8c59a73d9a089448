// Stand-in for the game engine, not the engine itself: game objects, components, behaviours and
// the frame loop that the scripts in src/ run on. Engine (at the end) is the part the start uses
// to register, load and play scenes. No rendering, physics, animation playback or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return null;
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            bool wasActive = active;
            active = value;
            if (value && !wasActive) Engine.Awaken(this);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method of that name (private too) after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.now + time });
        }

        /// <summary>Drops this behaviour's pending invokes of that method.</summary>
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(p => p.owner == this && p.method == methodName);

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.Method(GetType(), methodName, 0);
            if (method == null) Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
            else StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        /// <summary>Runs the routine up to its first yield now, then on from frame to frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Engine.Routine { owner = this, body = routine, frame = Engine.frame };
            if (running.Advance()) Engine.routines.Add(running);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
        public static float time => (float)Engine.now;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>Rebuilds the named scene once the current frame is over.</summary>
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static void Quit() => Engine.Quitting = true;
    }

    /// <summary>
    /// The host's part: scenes registered by name, the objects of the loaded one, the game clock and
    /// the frame loop (Start, Update, Invoke, coroutines, OnGUI), and trigger contacts.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static double now;
        internal static long frame;
        static bool building;

        public static string Scene { get; private set; }
        public static bool Quitting { get; set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Register(string name, Action build) => scenes[name] = build;

        public static void Load(string name)
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            Scene = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject go in objects.ToArray())
                if (go.activeSelf) Awaken(go);
        }

        public static GameObject Find(string name) => objects.Find(go => go.name == name);

        /// <summary>One frame: Start where due, Update, due invokes, coroutines, OnGUI.</summary>
        public static void Frame()
        {
            foreach (MonoBehaviour b in Running())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Running())
                if (b.started && Live(b)) Send(b, "Update");
            foreach (Pending p in invokes.Where(p => p.due <= now + 1e-6).ToList())
            {
                invokes.Remove(p);
                if (!Send(p.owner, p.method))
                    Debug.Log("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
            }
            foreach (Routine r in routines.ToList())
                if (!r.owner.gameObject.activeSelf || (r.frame < frame && r.due <= now + 1e-6 && !r.Advance()))
                    routines.Remove(r);
            // As in the engine, a click is an event of its own: one OnGUI pass handles it, then
            // the repaint pass draws what the screen shows.
            for (bool click = GUI.clicking; ; click = false)
            {
                GUI.BeginFrame(click);
                foreach (MonoBehaviour b in Running())
                    if (b.started && Live(b)) Send(b, "OnGUI");
                if (!click) break;
            }
            GUI.EndFrame();
            Input.EndFrame();
            frame++;
            now = frame * (double)FrameTime;
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        /// <summary>a touches (or leaves) b: each side's behaviours get the other's collider.</summary>
        public static void Touch(GameObject a, GameObject b, bool enter)
        {
            if (!a.activeSelf || !b.activeSelf) return;
            string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
            Collider ofA = a.GetComponent<Collider>() ?? a.AddComponent<Collider>();
            Collider ofB = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
            foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToList()) Send(m, message, ofB);
            foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>().ToList()) Send(m, message, ofA);
        }

        internal static void Awaken(GameObject go)
        {
            if (building) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeSelf;

        static List<MonoBehaviour> Running() =>
            objects.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo found = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Calls the named message on b, if its class has it; false when it has not.</summary>
        static bool Send(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo method = Method(b.GetType(), name, args.Length);
            if (method == null) return false;
            try
            {
                object result = method.Invoke(b, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal sealed class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public double due;

            /// <summary>Runs to the next yield; false once the routine has ended.</summary>
            public bool Advance()
            {
                frame = Engine.frame;
                if (!body.MoveNext()) return false;
                due = body.Current is WaitForSeconds wait ? now + wait.seconds : now;
                return true;
            }
        }
    }
}
