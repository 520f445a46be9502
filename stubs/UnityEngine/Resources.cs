// Stands in for UnityEngine.Resources: templates are built from the object list.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // The template object at this path of the object list (built once, outside any scene); null if none.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!templates.TryGetValue(path, out var go))
            {
                go = ObjectList.BuildTemplate(path);
                if (go is null) return null;
                templates[path] = go;
            }
            if (systemTypeInstance.IsInstanceOfType(go)) return go;
            return typeof(Component).IsAssignableFrom(systemTypeInstance) ? go.GetComponent(systemTypeInstance) : null;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Engine.Objects(Engine.Roots.Concat(templates.Values), type, true);
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }

        public static void UnloadAsset(Object assetToUnload) { }
    }
}
