// Stands in for UnityEngine.Object: names, Unity null, Destroy, Instantiate, FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

        public static void DestroyImmediate(Object obj) { Engine.Kill(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            // A child's root is marked here, while Unity applies this only to root objects and
            // warns for others.
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) { return Clone(original, null, default); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, position, rotation);
        }

        static Object Clone(Object original, Vector3? position, Quaternion rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                var o = original.Copy();
                o.name = original.name + "(Clone)";
                return o;
            }
            var src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var copy = Engine.CloneTree(src, map);
            copy.name = src.name + "(Clone)";
            var t = copy.transform;
            if (position.HasValue) { t.localPosition = position.Value; t.localRotation = rotation; }
            else { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            Engine.Register(copy);
            Engine.Sync(copy);
            return (Object)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectsOfType(typeof(T)).FirstOrDefault(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.Objects(Engine.Roots, type, false);
        }
    }
}
