// Stands in for the Unity player: the frame loop, lifecycle calls, and the API the host and tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float Step = 1f / 30f;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static Assembly game;
        internal static string pendingLevel;
        internal static AsyncOperation loading;
        internal static bool endOfFrame;

        public static bool QuitRequested { get; internal set; }

        // The last exception thrown by game code inside a callback (also logged as "Exception: ...").
        public static Exception LastException { get; private set; }

        // All live root objects (kept ones and the scene's), in creation order.
        public static List<GameObject> Roots { get { return roots.ToList(); } }

        public static void Boot(Assembly game, SystemLanguage language = SystemLanguage.English)
        {
            foreach (var r in roots) Mark(r);
            roots.Clear();
            doomed.Clear();
            invokes.Clear();
            Coroutine.all.Clear();
            Triggers.touching.Clear();
            Resources.templates.Clear();
            Debug.lines.Clear();
            Input.Reset();
            Time.Reset();
            pendingLevel = null;
            loading = null;
            QuitRequested = false;
            LastException = null;
            Application.systemLanguage = language;
            Application.loadedLevelName = "";
            Engine.game = game;
            ObjectList.Read(game);
        }

        public static void Frame()
        {
            Input.NextFrame();
            var op = loading;
            if (op != null)
            {
                if (op.steps < 9) op.progress = ++op.steps / 10f;
                else if (op.allowSceneActivation)
                {
                    loading = null;
                    op.progress = 1f;
                    pendingLevel = op.level;
                }
            }
            if (pendingLevel != null)
            {
                var level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
            for (int pass = 0; pass < 10; pass++)
            {
                var fresh = Behaviours().Where(b => b.running && !b.started).ToList();
                if (fresh.Count == 0) break;
                foreach (var b in fresh)
                {
                    if (!b.running || b.started) continue;
                    b.started = true;
                    if (Run(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            }
            Time.real += Step / 2;
            // FixedUpdate runs exactly once per frame whenever timeScale is above zero, so physics
            // steps follow frames one to one. Unity instead runs it as many times as whole fixed
            // timesteps fit into the scaled time that passed, which may be zero or several.
            if (Time.timeScale > 0f) Phase("FixedUpdate");
            Triggers.Run();
            Phase("Update");
            Coroutine.Run(false);
            foreach (var i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || i.due > Time.now + 1e-5) continue;
                invokes.Remove(i);
                if (!i.owner) continue;
                var m = Method(i.owner.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, m, null);
            }
            Phase("LateUpdate");
            endOfFrame = true;
            Coroutine.Run(true);
            endOfFrame = false;
            foreach (var d in doomed.ToArray())
                if (d.Value <= Time.now + 1e-5)
                {
                    doomed.Remove(d);
                    Kill(d.Key);
                }
            Time.Advance();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / Step - 1e-3); n > 0; n--) Frame();
        }

        public static void LoadScene(string name)
        {
            Application.LoadLevel(name);
            Frame();
        }

        public static List<string> TakeLog()
        {
            var l = Debug.lines.ToList();
            Debug.lines.Clear();
            return l;
        }

        // One touch for a later frame; touches queued together are played one per frame, in order.
        public static void SetTouch(float x, float y, TouchPhase phase) { Input.Queue(x, y, phase); }

        // A key that is down in the next frame only (GetKeyDown).
        public static void PressKey(KeyCode key) { Input.Press(key); }

        public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }

        // A live object by its full path "Root/Child/...", active or not.
        public static GameObject Find(string path)
        {
            var parts = path.Split(new[] { '/' }, 2);
            foreach (var r in roots)
            {
                if (r.name != parts[0]) continue;
                var t = parts.Length == 1 ? r.transform : r.transform.Find(parts[1]);
                if (!(t is null)) return t.go;
            }
            return null;
        }

        public static string PathOf(GameObject go)
        {
            var p = go.transform.parentT;
            return p is null ? go.name : PathOf(p.go) + "/" + go.name;
        }

        static void Load(string level)
        {
            // A scene loads only if it is in the object list read at Boot. Unity checks the build
            // settings instead and words its error differently.
            if (!ObjectList.HasScene(level))
            {
                Debug.LogError("Level '" + level + "' couldn't be loaded because it is not in the object list");
                return;
            }
            foreach (var r in roots.ToArray()) if (!r.keep) Kill(r);
            Application.loadedLevelName = level;
            Time.level = 0;
            foreach (var r in ObjectList.BuildScene(level)) Sync(r);
        }

        internal static void Register(GameObject go)
        {
            go.live = true;
            roots.Add(go);
        }

        internal static void Unregister(GameObject go)
        {
            if (!go.live) return;
            go.live = false;
            roots.Remove(go);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return roots.ToArray().SelectMany(r => r.Tree(false)).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
        }

        static void Phase(string name)
        {
            foreach (var b in Behaviours()) if (b.running && b.started) Run(b, name);
        }

        // Brings a hierarchy's behaviours in line with its activity: Awake once, OnEnable / OnDisable.
        internal static void Sync(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour b) Sync(b);
            foreach (var t in go.transform.children.ToArray()) Sync(t.go);
        }

        internal static void Sync(MonoBehaviour b)
        {
            if (b.destroyed || b.go.dying) return;
            bool active = b.go.Live && b.go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Run(b, "Awake");
                active = !b.destroyed && b.go.Live && b.go.activeInHierarchy;
            }
            bool want = active && b.enabled;
            if (want && !b.running)
            {
                b.running = true;
                Run(b, "OnEnable");
            }
            else if (!want && b.running)
            {
                b.running = false;
                Run(b, "OnDisable");
            }
            if (!active) Coroutine.Stop(c => c.owner == b);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.now + delay });
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, Time.now + delay));
        }

        internal static void Kill(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.dying) return;
                Teardown(go);
                var p = go.transform.parentT;
                if (p is null) Unregister(go);
                else p.children.Remove(go.transform);
                Mark(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it too, but logs
                // an error telling the caller to destroy the GameObject instead.
                if (c is Transform) return;
                if (c is MonoBehaviour b) End(b);
                c.go.comps.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Teardown(GameObject go)
        {
            if (go.dying) return;
            go.dying = true;
            foreach (var c in go.comps.ToArray()) if (c is MonoBehaviour b) End(b);
            foreach (var t in go.transform.children.ToArray()) Teardown(t.go);
        }

        static void End(MonoBehaviour b)
        {
            if (b.running)
            {
                b.running = false;
                Run(b, "OnDisable");
            }
            if (b.awoken) Run(b, "OnDestroy");
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.comps) c.destroyed = true;
            foreach (var t in go.transform.children) Mark(t.go);
        }

        // Copies a hierarchy (not registered, not awake); map gets original -> copy for every object and component.
        internal static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var comps = new List<Component>();
            var copy = CloneObject(src, map, comps);
            foreach (var c in comps) CopyFields(c, map);
            return copy;
        }

        static GameObject CloneObject(GameObject src, Dictionary<object, object> map, List<Component> comps)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, self = src.self };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyLocal(src.transform);
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var k = (Component)c.Copy();
                k.go = go;
                if (k is MonoBehaviour b) b.awoken = b.running = b.started = false;
                go.comps.Add(k);
                comps.Add(k);
                map[c] = k;
            }
            foreach (var t in src.transform.children)
            {
                var child = CloneObject(t.go, map, comps).transform;
                child.parentT = go.transform;
                go.transform.children.Add(child);
            }
            return go;
        }

        // Re-points references into the copied hierarchy; arrays and lists are copied.
        static void CopyFields(object obj, Dictionary<object, object> map)
        {
            for (var t = obj.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(All))
                {
                    var ft = f.FieldType;
                    if (ft.IsPrimitive || ft.IsEnum || ft == typeof(string)) continue;
                    var v = f.GetValue(obj);
                    var n = CopyValue(v, map);
                    if (!ReferenceEquals(v, n)) f.SetValue(obj, n);
                }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v is null) return v;
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : v;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                var et = a.GetType().GetElementType();
                if (!et.IsPrimitive && !et.IsEnum && et != typeof(string))
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            var t = v.GetType();
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) l.Add(CopyValue(x, map));
                return l;
            }
            return v;
        }

        // The objects and components of a type in these hierarchies, as an array of that type.
        internal static Object[] Objects(IEnumerable<GameObject> from, Type type, bool includeInactive)
        {
            var found = from.SelectMany(r => r.Tree(includeInactive))
                .SelectMany(g => g.comps.Cast<Object>().Prepend(g)).Where(type.IsInstanceOfType).ToArray();
            var arr = Array.CreateInstance(type, found.Length);
            Array.Copy(found, arr, found.Length);
            return (Object[])arr;
        }

        // A method of any visibility declared on the class chain below MonoBehaviour, by name and parameter count.
        internal static MethodInfo Method(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.ContainsGenericParameters);
            return methods[key] = m;
        }

        static object Run(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name, 0);
            return m == null ? null : Call(b, m, null);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e); return null; }
        }

        internal static void Report(Exception e)
        {
            LastException = e;
            Debug.lines.Add("Exception: " + Describe(e));
        }

        internal static string Describe(Exception e)
        {
            var at = e.StackTrace?.Split('\n')[0].Trim();
            return e.GetType().Name + ": " + e.Message + (at == null ? "" : " " + at);
        }
    }
}
