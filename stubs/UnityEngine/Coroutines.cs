// Stands in for UnityEngine.YieldInstruction, WaitForSeconds, WaitForEndOfFrame and Coroutine (run by the frame loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> all = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        object wait;
        int frame;
        bool atEnd, done;
        double until;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.Live || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            all.Add(c);
            c.Step();
            return c;
        }

        internal static void Stop(Predicate<Coroutine> match)
        {
            foreach (var c in all) if (match(c)) c.done = true;
        }

        void Step()
        {
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                Engine.Report(e);
                done = true;
                return;
            }
            wait = routine.Current;
            frame = Time.frames;
            atEnd = Engine.endOfFrame;
            if (wait is WaitForSeconds w) until = Time.now + w.seconds;
        }

        bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame) return endOfFrame && (Time.frames > frame || !atEnd);
            if (endOfFrame) return false;
            // Any other yielded value, including a nested Coroutine or an AsyncOperation, resumes
            // after one frame here, while Unity waits for that coroutine to finish or that load to
            // complete.
            return Time.frames > frame && (!(wait is WaitForSeconds) || Time.now >= until - 1e-5);
        }

        // Resumes every coroutine whose wait is over: the main pass after Update, or the end-of-frame pass.
        internal static void Run(bool endOfFrame)
        {
            foreach (var c in all.ToArray())
            {
                if (c.done) continue;
                if (!c.owner || !c.owner.go.Live || !c.owner.go.activeInHierarchy) c.done = true;
                else if (c.Ready(endOfFrame)) c.Step();
            }
            all.RemoveAll(c => c.done);
        }
    }
}
