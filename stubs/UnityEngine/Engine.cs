// Stand-in for the Unity engine's player loop, and the host's handle on it: it holds the scene's
// objects, runs one frame per Step (messages, physics, coroutines, invokes, destruction, scene
// loads) and takes the keys the host holds. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Engine
    {
        const float Epsilon = 1e-4f;

        sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; public bool realtime; }
        sealed class Pending { public MonoBehaviour owner; public string method; public double due; public float rate; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<(Object target, double due)> doomed = new List<(Object, double)>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool running;
        static int frame;
        static int? sceneToLoad;

        /// <summary>The build index of the last scene load asked for, or -1; the host may clear it.</summary>
        public static int LoadedScene = -1;

        /// <summary>Empties the scene and puts time, input and preferences back to their start.</summary>
        public static void Reset()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); nextFrame.Clear();
            Physics2D.pairs.Clear();
            Time.timeScale = 1f; Time.deltaTime = 0f; Time.time = Time.realtime = 0;
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear();
            CrossPlatformInputManager.Clear();
            PlayerPrefs.DeleteAll();
            sceneToLoad = null; LoadedScene = -1; running = false;
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in Tree(root)) objects.Remove(g);
            return root;
        }

        /// <summary>Holds exactly these keys during the next frame.</summary>
        public static void Hold(params KeyCode[] keys)
        {
            var now = new HashSet<KeyCode>(keys);
            Input.down.UnionWith(now.Except(Input.held));
            Input.up.UnionWith(Input.held.Except(now));
            Input.held.Clear();
            Input.held.UnionWith(now);
        }

        public static void Press(KeyCode key) => Hold(Input.held.Append(key).ToArray());
        public static void Release(KeyCode key) => Hold(Input.held.Where(k => k != key).ToArray());

        /// <summary>Runs one frame of dt seconds of real time.</summary>
        public static void Step(float dt = 0.02f)
        {
            running = true;
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtime += dt;
            var later = nextFrame.ToList();
            nextFrame.Clear();
            later.ForEach(a => a());
            Sync();
            // Start is sent through Call like any other message. A Start declared as IEnumerator
            // only creates its iterator here and its body never runs, unlike Unity, which runs
            // such a Start as a coroutine.
            foreach (var b in Behaviours().Where(b => b.IsLive && !b.started).ToList())
            {
                if (!b.IsLive || b.started) continue;
                b.started = true;
                Call(b, "Start");
            }
            if (Time.deltaTime > 0f)
            {
                // FixedUpdate and the physics step run exactly once per Step with that frame's
                // deltaTime, unlike Unity, which runs them on a fixed timestep zero or several
                // times per frame.
                Send("FixedUpdate");
                Physics2D.Simulate(Time.deltaTime);
            }
            Send("Update");
            RunRoutines();
            RunInvokes();
            Input.down.Clear(); Input.up.Clear();
            CrossPlatformInputManager.EndFrame();
            EndFrame();
        }

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (float t = 0; t < seconds - Epsilon; t += dt) Step(dt);
        }

        internal static void NextFrame(Action action) => nextFrame.Add(action);

        internal static void Add(GameObject g) => objects.Add(g);

        internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.IsGone).ToList();

        internal static IEnumerable<GameObject> Tree(GameObject root)
            => new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static IEnumerable<T> Find<T>() where T : Object
            => Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());

        static IEnumerable<Behaviour> Behaviours() => Scene().SelectMany(g => g.components.OfType<Behaviour>());

        /// <summary>Calls Awake and OnEnable where an object or behaviour has come alive.</summary>
        internal static void Sync()
        {
            if (!running) return;
            foreach (var b in Behaviours().ToList())
            {
                if (b.gameObject.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.IsLive && !b.live)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
                else if (!b.IsLive) b.live = false;
            }
        }

        static void Send(string message)
        {
            foreach (var b in Behaviours().ToList())
                if (b.IsLive && b.started) Call(b, message);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a script's method by name; an exception is logged, as the engine does, and the frame goes on.</summary>
        internal static object Call(Component target, string name, params object[] args)
        {
            var m = args.Length == 0 ? Method(target.GetType(), name)
                : target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{target.name}.{name}: {e.InnerException}");
                return null;
            }
        }

        /// <summary>Sends a message with an argument to every script on an object, enabled or not.</summary>
        internal static void Broadcast(GameObject g, string name, object arg)
        {
            if (!g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, name, arg);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (body != null && Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine($"{r.owner.name} coroutine: {e}"); return false; }
            if (!more) return false;
            r.frame = frame;
            r.realtime = r.body.Current is WaitForSecondsRealtime;
            // Only WaitForSeconds and WaitForSecondsRealtime delay a coroutine here; any other
            // yielded value, including a Coroutine, resumes it the next frame. Unity, by contrast,
            // makes a coroutine that yields a started coroutine wait until that one finishes.
            r.due = r.body.Current switch
            {
                WaitForSeconds w => Time.time + w.seconds,
                WaitForSecondsRealtime w => Time.realtime + w.seconds,
                _ => double.MinValue,
            };
            return true;
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.IsGone) { routines.Remove(r); continue; }
                double now = r.realtime ? Time.realtime : Time.time;
                if (r.frame < frame && now >= r.due - Epsilon && !Advance(r)) routines.Remove(r);
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate)
            => invokes.Add(new Pending { owner = owner, method = method, due = Time.time + delay, rate = rate });

        internal static void Cancel(MonoBehaviour owner, string method)
            => invokes.RemoveAll(p => p.owner == owner && (method == null || p.method == method));

        static void RunInvokes()
        {
            foreach (var p in invokes.ToList())
            {
                if (!invokes.Contains(p)) continue;
                if (p.owner.IsGone) { invokes.Remove(p); continue; }
                if (Time.time < p.due - Epsilon) continue;
                if (p.rate > 0f) p.due += p.rate; else invokes.Remove(p);
                Call(p.owner, p.method);
            }
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target is null) return;
            doomed.Add((target, Time.time + delay));
        }

        internal static void Keep(Object target)
        {
            var g = target as GameObject;
            if (g is null) return;
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            g.kept = true;
        }

        internal static void LoadScene(int index)
        {
            sceneToLoad = index;
            LoadedScene = index;
        }

        static void EndFrame()
        {
            foreach (var d in doomed.ToList())
            {
                if (Time.time < d.due - Epsilon) continue;
                doomed.Remove(d);
                Remove(d.target);
            }
            if (sceneToLoad != null)
            {
                sceneToLoad = null;
                foreach (var g in Scene().Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
            }
        }

        static void Remove(Object target)
        {
            if (target is GameObject g)
            {
                g.transform.SetParent(null);
                foreach (var o in Tree(g).ToList()) { o.destroyed = true; objects.Remove(o); }
            }
            else if (target is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.go?.components.Remove(c);
            }
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var root = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(root, null, map);
            copy.name = root.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component)) CopyFields(pair.Key, pair.Value, map);
            copy.transform.SetParent(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Sync();
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.SetParent(parent);
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
            }
            foreach (var child in source.transform.children.ToList()) Clone(child.gameObject, g.transform, map);
            return g;
        }

        // Copies the fields the engine would serialize (public or [SerializeField]); references to
        // objects inside the copied hierarchy point at their copies.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            object Map(object v) => v is Object o && !(o is null) && map.TryGetValue(o, out var m) ? m : v;
            for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    var v = f.GetValue(from);
                    if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i)), i);
                        v = b;
                    }
                    // Values that are not Objects, such as lists or serializable class instances,
                    // are copied by reference, so the copy shares them with the original, unlike
                    // Unity's Instantiate, which gives the copy its own.
                    f.SetValue(to, Map(v));
                }
        }
    }
}
