// Stand-in for the Unity engine's player loop (not the engine itself): scene loading through
// builders that the host registers, Awake/Start/Update, Invoke, coroutines and delayed Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<Object, double> destroys = new Dictionary<Object, double>();
        static bool building;
        static string pendingScene;
        internal static double now;
        internal static int frame;

        public static string ActiveScene { get; private set; } = "";
        /// <summary>The last thing a device was asked to do (open a URL, quit, start an activity).</summary>
        public static string DeviceLine { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by scripts; as in the engine they are logged and play goes on.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static IReadOnlyDictionary<string, object> SavedPrefs => PlayerPrefs.values;

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>Clears the scene, the clock and the device state (not PlayerPrefs).</summary>
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); Errors.Clear();
            now = 0; frame = 0; Time.timeScale = 1; Time.deltaTime = 0;
            pendingScene = null; ActiveScene = ""; DeviceLine = null; QuitRequested = false;
        }

        /// <summary>Every object goes, the registered builder builds the scene, then Awake runs.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects.ToList())
                MarkDestroyed(o);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            ActiveScene = name;
            building = true;
            // An unregistered name leaves an empty scene under that name, after every object is
            // already gone. Unity instead logs an error and keeps the current scene.
            try { if (builders.TryGetValue(name, out Action build)) build(); }
            finally { building = false; }
            foreach (GameObject o in objects.ToList())
                Awaken(o);
        }

        internal static void RequestLoad(string name)
        {
            pendingScene = name;
        }

        public static IEnumerable<GameObject> LiveObjects()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        internal static IEnumerable<Component> LiveComponents()
        {
            return LiveObjects().SelectMany(o => o.components).Where(c => !c.destroyed).ToList();
        }

        public static void RunFrames(int count, float frameLength)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
            {
                frame++;
                // Every frame lasts exactly frameLength times timeScale here. Unity's deltaTime
                // follows the real time elapsed.
                Time.deltaTime = frameLength * Time.timeScale;
                now += Time.deltaTime;
                List<Component> live = LiveComponents().Where(Enabled).ToList();
                foreach (Component c in live.Where(c => !c.started))
                {
                    c.started = true;
                    Send(c, "Start");
                }
                foreach (Component c in live.Where(c => !c.destroyed && Enabled(c) && c.gameObject.activeInHierarchy))
                    Send(c, "Update");
                foreach (var call in invokes.Where(v => v.due <= now + 1e-6).ToList())
                {
                    invokes.Remove(call);
                    if (!call.owner.destroyed)
                        Send(call.owner, call.method);
                }
                foreach (Coroutine co in coroutines.Where(co => !co.atEndOfFrame && co.resumeFrame <= frame && co.resumeAt <= now + 1e-6).ToList())
                    Step(co);
                foreach (var d in destroys.Where(d => d.Value <= now + 1e-6).ToList())
                    MarkDestroyed(d.Key);
                foreach (Coroutine co in coroutines.Where(co => co.atEndOfFrame).ToList())
                    Step(co);
                if (pendingScene != null)
                {
                    string name = pendingScene;
                    pendingScene = null;
                    LoadScene(name);
                }
            }
        }

        static bool Enabled(Component c)
        {
            return !(c is Behaviour b) || b.enabled;
        }

        internal static void Awaken(GameObject root)
        {
            if (building || !root.activeInHierarchy)
                return;
            foreach (Component c in root.components.ToList().Where(c => !c.awoken))
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (Transform child in root.transform.children.ToList())
                Awaken(child.gameObject);
        }

        static void Send(Component target, string method)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(target, null);
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(target.GetType().Name + "." + method + ": " + e.InnerException);
                Console.Error.WriteLine(Errors.Last());
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((owner, method, now + time));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.atEndOfFrame = false;
            // An exception thrown by MoveNext isn't caught here, so it leaves StartCoroutine or
            // RunFrames. Unity logs it and ends only that coroutine.
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || !co.routine.MoveNext())
            {
                coroutines.Remove(co);
                return;
            }
            co.resumeFrame = frame + 1;
            co.resumeAt = co.routine.Current is WaitForSeconds w ? now + w.seconds : now;
            co.atEndOfFrame = co.routine.Current is WaitForEndOfFrame;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            double due = now + t;
            if (!destroys.TryGetValue(obj, out double earlier) || due < earlier)
                destroys[obj] = due;
        }

        static void MarkDestroyed(Object obj)
        {
            destroys.Remove(obj);
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.transform.SetParent(null);
                foreach (Component c in go.components)
                    c.destroyed = true;
                foreach (Transform child in go.transform.children.ToList())
                    MarkDestroyed(child.gameObject);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }

        internal static void Device(string line)
        {
            DeviceLine = line;
            Console.WriteLine("[device] " + line);
        }
    }
}
