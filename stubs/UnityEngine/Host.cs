// Stand-in for the Unity player loop: scenes, fixed frames, life-cycle calls by method name, coroutines,
// Invoke, deferred Destroy and one-frame input. Its public members are the host API for the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(int frame, Action action)> later = new List<(int, Action)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;
        static int? sceneToLoad;
        static int frame;
        static Dictionary<FieldInfo, object> firstValues;

        /// <summary>Set by Application.Quit: the run is over.</summary>
        public static bool quit { get; internal set; }
        /// <summary>Every line that Debug and Application.OpenURL printed since the last Reset.</summary>
        public static readonly List<string> output = new List<string>();

        internal static void Write(string line)
        {
            output.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Adds a scene to the build's list; its index is its place in the list.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Builds the named scene at once, as the player does for the first one.</summary>
        public static void Start(string scene) => Build(SceneIndex(scene));

        /// <summary>Loads the named scene as the game does (at the end of a frame), then runs the scene's first frame.</summary>
        public static void Load(string scene)
        {
            SceneManagement.SceneManager.LoadScene(scene);
            Frame();
            Frame();
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void LoadAtEndOfFrame(int index) => sceneToLoad = index;

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0 && !quit; n--) Frame();
        }

        /// <summary>Releases the mouse button at a screen point for one frame.</summary>
        public static void ClickAt(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.mouseUp = true;
            Frame();
            Input.mouseUp = false;
        }

        public static void Click(GameObject target) => ClickAt(target.transform.position - Camera.main.transform.position);

        /// <summary>Releases a key for one frame.</summary>
        public static void Key(KeyCode key)
        {
            Input.keyUp = key;
            Frame();
            Input.keyUp = KeyCode.None;
        }

        /// <summary>Runs an action on the next frame: what the SDK stand-ins use for outcomes that come later.</summary>
        public static void Later(Action action) => later.Add((frame, action));

        /// <summary>Back to a fresh launch: no objects, scenes, preferences, SDK state or game statics.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent is null && g.activeInHierarchy) Sleep(g);
            objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); later.Clear(); scenes.Clear(); output.Clear();
            sceneToLoad = null; frame = 0; quit = false; Time.time = 0;
            Input.mouseUp = false; Input.keyUp = KeyCode.None;
            Application.loadedLevel = 0;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            PlayerPrefs.DeleteAll();
            ResetSdks();
            // The game's statics go back to the values they had at launch, noted at the first reset.
            if (firstValues == null)
            {
                firstValues = new Dictionary<FieldInfo, object>();
                foreach (Type t in Assembly.Load("Assembly-CSharp").GetTypes())
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = f.GetValue(null);
            }
            foreach (var first in firstValues) first.Key.SetValue(null, first.Value);
        }

        static void ResetSdks()
        {
            ChartboostSDK.Chartboost.Reset();
            AppLovin.Reset();
            Advertisements.Advertisement.Reset();
            Vungle.Reset();
            OnePF.OpenIAB.Reset();
            OnePF.OpenIABEventManager.Reset();
        }

        internal static IEnumerable<Component> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components);

        public static void Frame()
        {
            frame++;
            // Each frame adds one fixed step, so a second is always the same number of frames. In
            // Unity, Time.time follows real elapsed time.
            Time.time = (float)(frame * (double)Time.deltaTime);
            foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>().ToArray())
            {
                if (!b.started && Running(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Live().OfType<MonoBehaviour>().ToArray()) if (b.started && Running(b)) Call(b, "Update");
            foreach (var i in invokes.Where(i => Time.time >= i.at - 0.0001f).ToArray())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            foreach (var l in later.Where(l => l.frame < frame).ToArray())
            {
                later.Remove(l);
                Guard(l.action);
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready(frame)) Step(co);
                if (co.done) coroutines.Remove(co);
            }
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c && !c.destroyed)
                {
                    if (c.isEnabled) Disable(c);
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                foreach (GameObject g in objects.Where(g => g.transform.parent is null && !g.kept).ToArray()) Kill(g);
                Build(index);
            }
        }

        static bool Running(Behaviour b) => b.isEnabled && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        // Inspector values are set while the scene is built; only then do Awake and OnEnable run.
        static void Build(int index)
        {
            Application.loadedLevel = index;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent is null) Wake(g);
        }

        internal static void Wake(GameObject g)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray()) Wake(c);
            foreach (Transform child in g.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.isEnabled && !c.destroyed && c.gameObject.activeInHierarchy)
            {
                c.isEnabled = true;
                Call(c, "OnEnable");
            }
        }

        internal static void Sleep(GameObject g)
        {
            foreach (Coroutine co in coroutines.Where(co => co.owner.gameObject == g)) co.done = true;
            foreach (Component c in g.components.ToArray()) if (c.isEnabled) Disable(c);
            foreach (Transform child in g.transform.children.ToArray()) if (child.gameObject.activeSelf) Sleep(child.gameObject);
        }

        static void Disable(Component c)
        {
            c.isEnabled = false;
            Call(c, "OnDisable");
        }

        /// <summary>
        /// Destroying an object here calls OnDisable on its enabled components but never OnDestroy,
        /// unlike Unity, which calls OnDestroy on each script.
        /// </summary>
        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            if (g.activeInHierarchy) Sleep(g);
            foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
            g.transform.SetParent(null);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            objects.Remove(g);
        }

        internal static void Call(Component c, string method)
        {
            if (!messages.TryGetValue((c.GetType(), method), out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                messages[(c.GetType(), method)] = m;
            }
            if (m != null) Invoke(c, m, null);
        }

        // As in Unity, an exception in a script is logged and the game goes on; a method that returns
        // an IEnumerator runs as a coroutine.
        internal static void Invoke(Component c, MethodInfo m, object[] args)
        {
            Guard(() =>
            {
                if (m.Invoke(c, args) is IEnumerator routine && c is MonoBehaviour b) b.StartCoroutine(routine);
            });
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine to its next yield and notes what it waits for.
        static void Step(Coroutine co)
        {
            co.done = true;
            Guard(() =>
            {
                if (!co.routine.MoveNext()) return;
                co.done = false;
                co.wait = co.routine.Current;
                co.since = frame;
                if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
            });
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int since;
        internal float until;
        internal bool done;

        /// <summary>
        /// A yielded IEnumerator just waits one frame here and is never run. Unity instead runs it
        /// as a nested coroutine and resumes only when it ends.
        /// </summary>
        internal bool Ready(int frame) => wait switch
        {
            WaitForSeconds _ => Time.time >= until - 0.0001f,
            Coroutine other => other.done,
            _ => frame > since,
        };
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
