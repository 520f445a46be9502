// Stands in for Unity's scene and prefab files: reads the game's object list, builds and wires its objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which points an asset field at an existing asset, this stub gives the field a
    /// new, empty instance of its type, named by the listed value.
    /// </summary>
    static class ObjectList
    {
        sealed class Node
        {
            public string name, tag;
            public int layer;
            public bool active = true;
            public readonly List<Node> children = new List<Node>();
            public readonly List<string> comps = new List<string>();
            public readonly List<KeyValuePair<string, string>> sets = new List<KeyValuePair<string, string>>();
        }

        // State of one build: fields listed as null, listed references (resolved when wiring).
        sealed class Build
        {
            public readonly HashSet<(Component, string)> nulls = new HashSet<(Component, string)>();
            public readonly List<(Component comp, MemberInfo member, string path)> refs = new List<(Component, MemberInfo, string)>();
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<string, Node> nodes = new Dictionary<string, Node>();
        static readonly Node top = new Node();
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

        internal static void Read(Assembly game)
        {
            nodes.Clear();
            top.children.Clear();
            foreach (var res in game.GetManifestResourceNames().Where(n => n.EndsWith(".txt")).OrderBy(n => n, StringComparer.Ordinal))
                using (var reader = new StreamReader(game.GetManifestResourceStream(res)))
                    for (string line; (line = reader.ReadLine()) != null;) Parse(line.Trim());
        }

        // <path>: <Component> ... [tag=T] [layer=N] [active=false] [Type.field=value ...]
        static void Parse(string line)
        {
            if (line.Length == 0 || line[0] == '#') return;
            int colon = line.IndexOf(':');
            var node = At((colon < 0 ? line : line.Substring(0, colon)).Trim());
            if (colon < 0) return;
            foreach (var token in Tokens(line.Substring(colon + 1)))
            {
                int eq = token.IndexOf('=');
                if (eq < 0) { node.comps.Add(token); continue; }
                string key = token.Substring(0, eq), value = token.Substring(eq + 1);
                if (key == "tag") node.tag = value;
                else if (key == "layer") node.layer = int.Parse(value, CultureInfo.InvariantCulture);
                else if (key == "active") node.active = bool.Parse(value);
                else node.sets.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        // Splits on spaces; double quotes keep spaces inside a value ("..." quotes are dropped).
        static IEnumerable<string> Tokens(string s)
        {
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (var ch in s + " ")
            {
                if (ch == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (any) yield return sb.ToString();
                    sb.Clear();
                    any = false;
                }
                else { sb.Append(ch); any = true; }
            }
        }

        static Node At(string path)
        {
            if (nodes.TryGetValue(path, out var n)) return n;
            int slash = path.LastIndexOf('/');
            n = new Node { name = path.Substring(slash + 1).Trim() };
            (slash < 0 ? top : At(path.Substring(0, slash).Trim())).children.Add(n);
            return nodes[path] = n;
        }

        internal static bool HasScene(string name) { return top.children.Any(n => n.name == name); }

        // The scene's roots, registered as live and wired (not yet awake).
        internal static List<GameObject> BuildScene(string name)
        {
            var b = new Build();
            var roots = nodes[name].children.Select(n => Make(n, null, b)).ToList();
            foreach (var r in roots) Engine.Register(r);
            foreach (var r in roots) Wire(r, r, b);
            return roots;
        }

        internal static GameObject BuildTemplate(string path)
        {
            if (!nodes.TryGetValue(path, out var n)) return null;
            var b = new Build();
            var root = Make(n, null, b);
            Wire(root, root, b);
            return root;
        }

        static GameObject Make(Node n, Transform parent, Build b)
        {
            var go = new GameObject(n.name, true) { layer = n.layer, self = n.active };
            if (n.tag != null) go.tag = n.tag;
            if (!(parent is null)) Adopt(parent, go);
            foreach (var name in n.comps)
            {
                var t = Engine.game.GetType(name) ?? typeof(Object).Assembly.GetType(name) ?? typeof(Object).Assembly.GetType("UnityEngine." + name);
                if (t == null || t.IsAbstract || !typeof(Component).IsAssignableFrom(t)) Fail(go, "unknown component " + name);
                else if (t != typeof(Transform)) go.Attach(t);
            }
            foreach (var s in n.sets) Set(go, s.Key, s.Value, b);
            foreach (var c in n.children) Make(c, go.transform, b);
            return go;
        }

        static void Adopt(Transform parent, GameObject child)
        {
            child.transform.parentT = parent;
            parent.children.Add(child.transform);
        }

        static void Fail(GameObject go, string message)
        {
            Engine.Report(new FormatException("Object list, " + Engine.PathOf(go) + ": " + message));
        }

        static void Set(GameObject go, string key, string value, Build b)
        {
            int dot = key.LastIndexOf('.');
            var type = dot < 0 ? "" : key.Substring(0, dot);
            var comp = go.comps.FirstOrDefault(c => Is(c.GetType(), type));
            var member = comp == null ? null : Member(comp.GetType(), key.Substring(dot + 1));
            if (member == null) { Fail(go, "no " + key); return; }
            var t = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
            try
            {
                if (value == "null")
                {
                    Assign(member, comp, null);
                    b.nulls.Add((comp, member.Name));
                }
                else if (IsRef(t)) b.refs.Add((comp, member, value));
                else Assign(member, comp, Value(value, t));
            }
            catch (Exception e) { Fail(go, key + "=" + value + ": " + e.Message); }
        }

        static bool Is(Type t, string name)
        {
            for (; t != null; t = t.BaseType) if (t.Name == name) return true;
            return false;
        }

        static MemberInfo Member(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
                if (m != null && (!(m is PropertyInfo p) || p.CanWrite)) return m;
            }
            return null;
        }

        static void Assign(MemberInfo m, object target, object value)
        {
            if (m is FieldInfo f) f.SetValue(target, value);
            else ((PropertyInfo)m).SetValue(target, value);
        }

        static bool IsRef(Type t)
        {
            return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || (t.IsArray && IsRef(t.GetElementType()));
        }

        // int, float, bool, string, comma lists for arrays and vectors, a named asset for asset fields.
        static object Value(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (t.IsPrimitive) return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            var parts = s.Split(',');
            if (t.IsArray)
            {
                var a = Array.CreateInstance(t.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++) a.SetValue(Value(parts[i].Trim(), t.GetElementType()), i);
                return a;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                var asset = (Object)Activator.CreateInstance(t, true);
                asset.name = s;
                return asset;
            }
            if (!t.IsValueType) throw new FormatException("cannot set a " + t.Name);
            var v = Activator.CreateInstance(t);
            var fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < parts.Length && i < fields.Length; i++)
                fields[i].SetValue(v, Convert.ChangeType(parts[i].Trim(), fields[i].FieldType, CultureInfo.InvariantCulture));
            return v;
        }

        // A listed reference: a path under the root ("name" or "a/b").
        static object Resolve(GameObject root, string path, Type t)
        {
            var found = root.transform.Find(path);
            if (found is null) throw new FormatException("no object " + path);
            var r = t == typeof(GameObject) ? found.go : (object)found.go.GetComponent(t);
            return r ?? throw new FormatException(path + " has no " + t.Name);
        }

        // Fills the still-empty serialized references of this object's components, then its children's.
        static void Wire(GameObject go, GameObject root, Build b)
        {
            foreach (var c in go.comps.ToArray())
            {
                foreach (var r in b.refs.Where(r => r.comp == c).ToList())
                    try { Assign(r.member, c, Resolve(root, r.path, r.member is FieldInfo f ? f.FieldType : ((PropertyInfo)r.member).PropertyType)); }
                    catch (Exception e) { Fail(go, r.member.Name + "=" + r.path + ": " + e.Message); }
                foreach (var f in Serialized(c.GetType()))
                {
                    if (b.nulls.Contains((c, f.Name))) continue;
                    var v = f.GetValue(c);
                    if (f.FieldType.IsArray) f.SetValue(c, WireArray(go, f.Name, f.FieldType.GetElementType(), (Array)v));
                    else if (v is null) f.SetValue(c, Find(go, f.Name, f.FieldType));
                }
            }
            foreach (var t in go.transform.children.ToArray()) Wire(t.go, root, b);
        }

        // Public or [SerializeField] instance fields of the game's own classes holding objects or components.
        static FieldInfo[] Serialized(Type type)
        {
            if (serialized.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                list.AddRange(t.GetFields(All).Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    && !f.IsDefined(typeof(HideInInspector), false) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && IsRef(f.FieldType)));
            return serialized[type] = list.ToArray();
        }

        /// <summary>
        /// Unlike Unity, which leaves an unassigned reference null, this stub fills it. It uses the
        /// first descendant named like the field. Failing that, for a component field, it uses a
        /// component of that type on the object or an ancestor. Failing that, it makes a new child
        /// for it.
        /// </summary>
        static object Find(GameObject go, string name, Type t)
        {
            var child = Named(go, name);
            if (!(child is null)) return Holding(child, t);
            if (t != typeof(GameObject))
                for (var p = go.transform; !(p is null); p = p.parentT)
                {
                    var c = p.go.GetComponent(t);
                    if (!(c is null)) return c;
                }
            var made = new GameObject(name, true);
            Adopt(go.transform, made);
            return t == typeof(GameObject) ? made : (object)made.Attach(t);
        }

        /// <summary>
        /// Unlike Unity, which fills arrays only from serialized data, this stub fills the null
        /// slots of an array field from children named by the field name plus an index. For a field
        /// named items it looks for items0, items1 and so on, stopping at the first missing name.
        /// </summary>
        static Array WireArray(GameObject go, string name, Type t, Array old)
        {
            var found = new List<object>();
            for (GameObject child; !((child = Named(go, name + found.Count)) is null);) found.Add(Holding(child, t));
            var arr = Array.CreateInstance(t, Math.Max(found.Count, old?.Length ?? 0));
            old?.CopyTo(arr, 0);
            for (int i = 0; i < found.Count; i++) if (arr.GetValue(i) == null) arr.SetValue(found[i], i);
            return arr;
        }

        // A direct child of that name, else the first descendant of that name (breadth first).
        static GameObject Named(GameObject go, string name)
        {
            var queue = new Queue<Transform>(go.transform.children);
            while (queue.Count > 0)
            {
                var t = queue.Dequeue();
                if (t.go.name == name) return t.go;
                foreach (var c in t.children) queue.Enqueue(c);
            }
            return null;
        }

        static object Holding(GameObject go, Type t)
        {
            return t == typeof(GameObject) ? go : go.GetComponent(t);
        }
    }
}
