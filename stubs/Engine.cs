// Stand-in for the game engine, which no registry serves: the player loop. The host loads a scene
// (its builder lays the objects out), then runs frames of 0.02 s: Start, FixedUpdate, trigger
// messages, Update, coroutines. Awake runs when a script's object first becomes active in the
// hierarchy, once the scene is laid out. Script messages are private methods found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances 0.02 s, and Time.deltaTime returns this in Update too. Unity
        /// differs: there, Update sees the measured frame time.
        /// </summary>
        public const float deltaTime = 0.02f;
        static long frames;
        public static double time => frames * 0.02;

        /// <summary>The scene's objects, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        static bool loading;
        static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static long tick;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Replaces the scene's objects by those that SceneManager.build lays out for the scene.</summary>
        public static void Load(string scene)
        {
            foreach (var go in objects)
                Object.Destroy(go);
            objects.Clear();
            awoken.Clear();
            started.Clear();
            coroutines.Clear();
            touching.Clear();
            SceneManager.activeScene = scene;
            loading = true;
            SceneManager.build(scene);
            loading = false;
            for (int i = 0; i < objects.Count; i++)
                if (objects[i].activeInHierarchy)
                    WakeComponents(objects[i]);
            RunStarts();
        }

        public static void Run(double seconds)
        {
            for (long i = (long)Math.Round(seconds / deltaTime); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            RunStarts();
            frames++;
            // FixedUpdate runs exactly once per frame here. Unity may run it zero or several times
            // per rendered frame.
            foreach (var script in Running().ToList())
                Send(script, "FixedUpdate");
            Triggers();
            foreach (var script in Running().ToList())
                Send(script, "Update");
            Resume(false);
            Resume(true);
            if (SceneManager.pending != null)
            {
                var scene = SceneManager.pending;
                SceneManager.pending = null;
                Load(scene);
            }
        }

        internal static void Added(GameObject root)
        {
            Register(root);
            Wake(root);
        }

        static void Register(GameObject go)
        {
            objects.Add(go);
            foreach (var child in go.transform.children)
                Register(child.gameObject);
        }

        internal static void Wake(GameObject go)
        {
            if (loading || !go.activeInHierarchy)
                return;
            WakeComponents(go);
            foreach (var child in go.transform.children.ToList())
                Wake(child.gameObject);
        }

        static void WakeComponents(GameObject go)
        {
            foreach (var component in go.components.ToList())
                if (component is MonoBehaviour script && awoken.Add(script))
                    Send(script, "Awake");
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            for (int i = 0; i < objects.Count; i++)
                if (objects[i] != null && objects[i].activeInHierarchy)
                    foreach (var script in Scripts(objects[i]))
                        yield return script;
        }

        /// <summary>The object's enabled scripts that have woken.</summary>
        static IEnumerable<MonoBehaviour> Scripts(GameObject go) =>
            go.components.ToList().OfType<MonoBehaviour>().Where(script => script.enabled && awoken.Contains(script));

        static IEnumerable<MonoBehaviour> Running() => Live().Where(started.Contains);

        static void RunStarts()
        {
            foreach (var script in Live().ToList())
                if (started.Add(script))
                    Send(script, "Start");
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Each collider is a sphere of its radius round its transform; when two active colliders
        // start to overlap, both sides get OnTriggerEnter with the other.
        static void Triggers()
        {
            // Any two overlapping colliders get OnTriggerEnter, with no Rigidbody or trigger flag
            // needed as in Unity. No OnTriggerStay or OnTriggerExit is sent, which Unity does
            // send.
            var colliders = new List<(Collider collider, Vector3 at)>();
            foreach (var go in objects)
                if (go != null && go.activeInHierarchy)
                    foreach (var component in go.components)
                        if (component is Collider collider)
                            colliders.Add((collider, go.transform.position));
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, atA) = colliders[i];
                    var (b, atB) = colliders[j];
                    if (Vector3.Distance(atA, atB) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                            entered.Add((a, b));
                    }
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Enter(a, b);
                Enter(b, a);
            }
        }

        static void Enter(Collider self, Collider other)
        {
            foreach (var script in Scripts(self.gameObject))
                Send(script, "OnTriggerEnter", other);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.RemoveAll(c => c.owner == owner);

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.tick = tick;
            coroutine.endOfFrame = coroutine.routine.Current is WaitForEndOfFrame;
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : time;
        }

        // Waits in seconds resume after Update once the time has come; end-of-frame waits resume
        // at the end of the frame, once a frame.
        static void Resume(bool endOfFrame)
        {
            tick++;
            foreach (var coroutine in coroutines.ToList())
                if (coroutines.Contains(coroutine) && coroutine.endOfFrame == endOfFrame
                    && (endOfFrame ? coroutine.tick < tick : time >= coroutine.resumeAt - 1e-9))
                    Step(coroutine);
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.deltaTime;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool endOfFrame;
        internal long tick;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame { }

    /// <summary>A trigger sphere of radius round its transform.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }
}
