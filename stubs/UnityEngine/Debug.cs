// Stands in for UnityEngine.Debug: log lines are kept for Engine.TakeLog.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        internal static readonly List<string> lines = new List<string>();

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { lines.Add(Text(message)); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { lines.Add("Warning: " + Text(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { lines.Add("Error: " + Text(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { lines.Add("Exception: " + Engine.Describe(exception)); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }
    }
}
