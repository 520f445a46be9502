// Stands in for UnityEngine.GameObject: components, activity, tags, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        readonly Transform tr;
        internal bool self = true, live, keep, dying;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { Engine.Register(this); }

        internal GameObject(string name, bool detached)
        {
            this.name = name;
            tr = new Transform { go = this };
            comps.Add(tr);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && (tr.parentT is null || tr.parentT.go.activeInHierarchy); }
        }

        // Part of a scene (not a Resources template): lifecycle runs only for these.
        internal bool Live { get { return tr.root.go.live; } }

        public void SetActive(bool value)
        {
            if (self == value) return;
            self = value;
            Engine.Sync(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = Attach(typeof(T));
            if (c is MonoBehaviour b) Engine.Sync(b);
            return (T)c;
        }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            return c;
        }

        public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponents<T>() { return comps.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return Tree(false).SelectMany(g => g.comps.OfType<T>()).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Tree(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();
        }

        // This object and its descendants in hierarchy order; inactive branches only when asked.
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            var stack = new Stack<GameObject>();
            stack.Push(this);
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                yield return g;
                for (int i = g.tr.children.Count - 1; i >= 0; i--)
                {
                    var c = g.tr.children[i].go;
                    if (includeInactive || c.self) stack.Push(c);
                }
            }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            if (activeInHierarchy)
                foreach (var c in comps.ToArray())
                {
                    if (!(c is MonoBehaviour)) continue;
                    var m = Engine.Method(c.GetType(), methodName, value == null ? 0 : 1);
                    if (m == null) continue;
                    found = true;
                    Engine.Call(c, m, value == null ? new object[0] : new[] { value });
                }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            var parts = name.TrimStart('/').Split('/');
            foreach (var r in Engine.Roots)
                if (name.Contains("/"))
                {
                    if (r.name != parts[0]) continue;
                    var t = parts.Length == 1 ? r.tr : r.tr.Find(string.Join("/", parts, 1, parts.Length - 1));
                    if (!(t is null) && t.go.activeInHierarchy) return t.go;
                }
                else
                {
                    var g = r.Tree(false).FirstOrDefault(o => o.name == name);
                    if (!(g is null)) return g;
                }
            return null;
        }

        /// <summary>
        /// Any tag string is accepted here, and an unknown tag simply gives null; Unity throws for
        /// a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Roots.SelectMany(r => r.Tree(false)).FirstOrDefault(g => g.tag == tag);
        }
    }
}
