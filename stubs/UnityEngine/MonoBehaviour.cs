// Stand-in for UnityEngine.MonoBehaviour and its coroutines. A coroutine runs at once up to
// its first yield, then on the frames that the Host runs: yield null waits a frame,
// WaitForSeconds game time, WaitForEndOfFrame the end of the frame, and a yielded Coroutine
// the end of that one. A coroutine ends with its object's deactivation or destruction.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine, this);
            // On an inactive object this stub logs an error and returns a Coroutine already marked
            // done, unlike Unity, which logs and returns null, so yielding the result here resumes
            // at once instead of waiting one frame.
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + name + " is inactive");
                c.done = true;
                return c;
            }
            routines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in routines) c.done = true;
            routines.Clear();
        }

        internal void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && c.Ready(endOfFrame)) c.Step();
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        private readonly IEnumerator routine;
        private readonly MonoBehaviour owner;
        private object wait;
        private int frame;
        private double resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }

        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame) return endOfFrame && frame <= Host.frameCount;
            if (endOfFrame) return false;
            if (wait is WaitForSeconds) return Host.now >= resumeAt - 1e-6;
            if (wait is Coroutine inner) return inner.done;
            return frame < Host.frameCount;
        }

        internal void Step()
        {
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Host.Report(e);
                more = false;
            }
            if (done) return;
            if (!more)
            {
                done = true;
                owner.routines.Remove(this);
                return;
            }
            wait = routine.Current;
            frame = Host.frameCount + (Host.endOfFrame && wait is WaitForEndOfFrame ? 1 : 0);
            if (wait is WaitForSeconds w) resumeAt = Host.now + w.seconds;
        }
    }
}
