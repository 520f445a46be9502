// Stands in for UnityEngine.Debug: log lines are kept for Engine.TakeLog.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        internal static readonly List<string> lines = new List<string>();

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { lines.Add(Text(message)); }
        public static void LogError(object message) { lines.Add("Error: " + Text(message)); }
    }
}
