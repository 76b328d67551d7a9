// Stand-in for the Unity engine's player loop: messages called by name, the lifecycle (Awake,
// OnEnable, Start, Update, FixedUpdate, OnDisable, OnGUI), coroutines and Invoke on scaled time,
// and trigger messages from collider boxes. Host is the small entry that the example and the tests
// use to load a scene, run frames and feed the pointer and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    internal sealed class PendingInvoke
    {
        internal MonoBehaviour owner;
        internal string method;
        internal double at;
        internal float rate;
    }

    internal static class Engine
    {
        internal const float FrameSeconds = 0.02f;
        const double Epsilon = 1e-6;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static int frame;

        internal static void Reset()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            touching.Clear();
            time = 0;
            frame = 0;
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>Calls a message by name, private or public; an exception is printed, as the engine logs it.</summary>
        internal static object Send(Behaviour target, string message, object argument = null)
        {
            MethodInfo method = FindMethod(target.GetType(), message);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e) => Host.Print($"exception: {e.GetType().Name}: {e.Message}");

        internal static void Wake(Behaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.live && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.live = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void ActivityChanged(GameObject gameObject, bool wasActive)
        {
            bool isActive = gameObject.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Activate(gameObject);
            }
            else if (wasActive && !isActive)
            {
                Deactivate(gameObject);
            }
        }

        static void Activate(GameObject gameObject)
        {
            foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().ToList())
            {
                if (!gameObject.activeInHierarchy)
                {
                    return;
                }
                Wake(behaviour);
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        static void Deactivate(GameObject gameObject)
        {
            foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().ToList())
            {
                StopRoutines(behaviour, null);
                if (behaviour.live)
                {
                    behaviour.live = false;
                    Send(behaviour, "OnDisable");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null)
            {
                return null;
            }
            if (!owner.gameObject.activeInHierarchy)
            {
                Host.Print($"error: Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutine.stopped = true;
                }
            }
            catch (Exception e)
            {
                Report(e);
                coroutine.stopped = true;
            }
            if (coroutine.stopped)
            {
                routines.Remove(coroutine);
                return;
            }
            coroutine.wakeFrame = frame + 1;
            // Only WaitForSeconds sets a wait time. Any other yielded value, including a
            // Coroutine, resumes after one frame. Unity would instead wait until a yielded
            // coroutine has finished.
            coroutine.wakeAt = coroutine.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void StopRoutines(Behaviour owner, string name)
        {
            foreach (Coroutine coroutine in routines.Where(c => c.owner == owner && (name == null || c.name == name)).ToList())
            {
                coroutine.stopped = true;
                routines.Remove(coroutine);
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new PendingInvoke { owner = owner, method = method, at = time + delay, rate = rate });
        }

        /// <summary>The live behaviours (active, enabled and told so), in hierarchy order.</summary>
        internal static List<Behaviour> Live()
        {
            var list = new List<Behaviour>();
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
            {
                Collect(root, list);
            }
            return list;
        }

        static void Collect(GameObject gameObject, List<Behaviour> list)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            list.AddRange(gameObject.components.OfType<Behaviour>().Where(b => b.live));
            foreach (Transform child in gameObject.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        static void SendToStarted(string message)
        {
            foreach (Behaviour behaviour in Live())
            {
                if (behaviour.live && behaviour.started)
                {
                    Send(behaviour, message);
                }
            }
        }

        internal static void Frame()
        {
            frame++;
            // Unlike Unity, deltaTime is a fixed 0.02 s times timeScale on every frame, not the
            // measured length of the frame.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (Behaviour behaviour in Live().Where(b => !b.started))
            {
                if (behaviour.live)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, before the trigger check and Update. Unity
            // instead runs it zero or more times per frame to keep pace with its fixed timestep.
            SendToStarted("FixedUpdate");
            Triggers();
            SendToStarted("Update");
            foreach (PendingInvoke invoke in invokes.ToList())
            {
                if (invokes.Contains(invoke) && time + Epsilon >= invoke.at)
                {
                    if (invoke.rate > 0)
                    {
                        invoke.at += invoke.rate;
                    }
                    else
                    {
                        invokes.Remove(invoke);
                    }
                    Send(invoke.owner, invoke.method);
                }
            }
            foreach (Coroutine coroutine in routines.ToList())
            {
                if (!coroutine.stopped && frame >= coroutine.wakeFrame && time + Epsilon >= coroutine.wakeAt)
                {
                    Step(coroutine);
                }
            }
            SendToStarted("OnGUI");
            Input.EndFrame();
        }

        /// <summary>Pairs of active colliders whose boxes have just begun to overlap get trigger messages.</summary>
        static void Triggers()
        {
            // Only Enter messages are sent here, never Stay or Exit. Any two overlapping colliders
            // on different objects count. Unity needs at least one of the pair to be a trigger and
            // one to have a Rigidbody.
            List<Behaviour> live = Live();
            var now = new HashSet<(Component, Component)>();
            var entered = new List<(Component, Component, string)>();
            FindEntered(live.OfType<Collider2D>().ToList(), (a, b) => a.Overlaps(b), "OnTriggerEnter2D", now, entered);
            FindEntered(live.OfType<Collider>().ToList(), (a, b) => a.Overlaps(b), "OnTriggerEnter", now, entered);
            touching = now;
            foreach ((Component a, Component b, string message) in entered)
            {
                SendTrigger(a, b, message);
                SendTrigger(b, a, message);
            }
        }

        static void FindEntered<T>(List<T> colliders, Func<T, T, bool> overlaps, string message,
            HashSet<(Component, Component)> now, List<(Component, Component, string)> entered) where T : Component
        {
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    T a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !overlaps(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
                    {
                        entered.Add((a, b, message));
                    }
                }
            }
        }

        static void SendTrigger(Component self, Component other, string message)
        {
            // Trigger messages also reach disabled behaviours, as in the engine.
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (self.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message, other);
                }
            }
        }
    }

    /// <summary>The host's side of the engine: what the example and the tests call, and no script.</summary>
    public static class Host
    {
        public static TextWriter Out = Console.Out;
        public static bool QuitRequested { get; internal set; }

        internal static void Print(string line) => Out.WriteLine(line);

        /// <summary>Forgets every object, timer and input and puts the static state back, for a fresh scene.</summary>
        public static void Reset(int seed)
        {
            Engine.Reset();
            Time.timeScale = 1;
            Time.deltaTime = Engine.FrameSeconds;
            Time.timeSinceLevelLoad = 0;
            Input.Reset();
            Screen.width = 1920;
            Screen.height = 1080;
            Random.InitState(seed);
            Advertisement.isSupported = true;
            Advertisement.isInitialized = false;
            QuitRequested = false;
        }

        public static string PersistentDataPath
        {
            get => Application.persistentDataPath;
            set => Application.persistentDataPath = value;
        }

        public static bool AdsSupported
        {
            set => Advertisement.isSupported = value;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Activates a root that was built inactive, as loading a scene does.</summary>
        public static void LoadScene(GameObject root)
        {
            Time.timeSinceLevelLoad = 0;
            root.SetActive(true);
        }

        public static void RunFrame() => Engine.Frame();

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Engine.FrameSeconds);
            for (int i = 0; i < frames && !QuitRequested; i++)
            {
                Engine.Frame();
            }
        }

        public static void PointerDown(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseDown = true;
        }

        public static void PointerMove(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        public static void PointerUp(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseUp = true;
        }

        /// <summary>The key goes down and up within the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
            Input.keysUp.Add(key);
        }
    }
}
