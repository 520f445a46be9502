// Stands in for UnityEngine.Resources: templates are built from the object list.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();

        // The template object at this path of the object list (built once, outside any scene); null if none.
        public static Object Load(string path)
        {
            if (!templates.TryGetValue(path, out var go))
            {
                go = ObjectList.BuildTemplate(path);
                if (go is null) return null;
                templates[path] = go;
            }
            return go;
        }

        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Engine.Objects(Engine.Roots.Concat(templates.Values), type, true);
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

        public static void UnloadAsset(Object assetToUnload) { }
    }
}
