// Stand-in for the Unity engine: the host side that Unity's player would be. It keeps the scene,
// runs the frames (physics, Start, Update, coroutines, destruction) and takes the input of each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 1f / 60;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        internal static int order;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        /// <summary>Empties the scene and sets time, input, the random seed and the screen size anew.</summary>
        public static void NewScene(int screenWidth, int screenHeight)
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            Physics.touching.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Random.generator = new System.Random(1);
            Screen.width = screenWidth;
            Screen.height = screenHeight;
            quit = false;
        }

        /// <summary>An object that stays out of the scene, for Instantiate to copy.</summary>
        public static GameObject Template(string name) => new GameObject(name) { template = true };

        /// <summary>Runs one frame with these touches and keys down.</summary>
        public static void Frame(Touch[] touches = null, params KeyCode[] keys)
        {
            Input.frameTouches = touches ?? new Touch[0];
            Input.frameKeys = keys;
            Time.frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics.Step();
            var behaviours = Object.FindObjectsOfType<MonoBehaviour>().OrderBy(b => b.order).ToList();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                Awake(b);
                b.started = true;
                Send(b, "Start", null, null);
            }
            foreach (var b in behaviours.Where(b => b.started && Live(b)))
                Send(b, "Update", null, null);
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.InScene || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < Time.frameCount && Time.time >= r.until) Resume(r);
            }
            foreach (var gone in doomed.SelectMany(Tree).ToList())
            {
                gone.destroyed = true;
                objects.Remove(gone);
            }
            foreach (var gone in doomed) gone.transform.parentTransform?.children.Remove(gone.transform);
            doomed.Clear();
        }

        static IEnumerable<GameObject> Tree(GameObject o) => o.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(o);

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.InScene && b.gameObject.activeInHierarchy;

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken || !b.gameObject.InScene || !b.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Send(b, "Awake", null, null);
        }

        /// <summary>Runs at once up to the first yield; yield null or a number waits a frame.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Resume(new Routine { owner = owner, body = body });

        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.frame = Time.frameCount;
            r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(r);
        }

        /// <summary>Calls the message on every behaviour of the object.</summary>
        internal static void Send(GameObject target, string message, Type argument, object value)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, argument, value);
        }

        /// <summary>A message that returns IEnumerator runs as a coroutine, as in Unity.</summary>
        static void Send(MonoBehaviour b, string message, Type argument, object value)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, argument == null ? Type.EmptyTypes : new[] { argument }, null);
            var result = method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { value }, null);
            if (result is IEnumerator routine) StartCoroutine(b, routine);
        }

        internal static void Print(string line) => Console.WriteLine(line);
    }
}
