// Stands in for UnityEngine.Input, Touch, TouchPhase and KeyCode: touches, keys and acceleration set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        static readonly Queue<Touch> queued = new Queue<Touch>();
        static Touch[] current = new Touch[0];
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; internal set; }
        /// <summary>
        /// There is never more than one touch here, because NextFrame takes a single queued touch
        /// each frame; Unity reports every finger on the screen.
        /// </summary>
        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        internal static void Press(KeyCode key) { pressed.Add(key); }

        internal static void Queue(float x, float y, TouchPhase phase)
        {
            queued.Enqueue(new Touch { position = new Vector2(x, y), phase = phase });
        }

        internal static void NextFrame()
        {
            current = queued.Count > 0 ? new[] { queued.Dequeue() } : new Touch[0];
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Reset()
        {
            queued.Clear();
            pressed.Clear();
            down.Clear();
            current = new Touch[0];
            acceleration = Vector3.zero;
        }
    }
}
