// Stands in for Unity's Android bridge: records the calls made through it and returns nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject { }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string method, params object[] args)
        {
            Calls.Add(className + "." + method + "(" + string.Join(", ", args) + ")");
        }
    }
}
