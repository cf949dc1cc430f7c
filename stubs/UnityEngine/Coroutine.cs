// Stand-in for the engine's Coroutine: steps a script's IEnumerator once a frame, or after a
// WaitForSeconds in scaled time, a WWW download (a frame) or a nested routine.
using System;
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        readonly MonoBehaviour owner;
        internal bool done;
        float resumeAt;
        int steppedFrame = -1;
        Coroutine inner;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }

        internal bool Ready()
        {
            if (steppedFrame == Time.frameCount) return false;
            if (inner != null) return inner.done;
            return Time.time >= resumeAt;
        }

        internal void Step()
        {
            steppedFrame = Time.frameCount;
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                done = true;
                Host.Fail(e);
                return;
            }
            object current = routine.Current;
            WaitForSeconds wait = current as WaitForSeconds;
            resumeAt = wait != null ? Time.time + wait.seconds : 0f;
            inner = current as Coroutine;
            if (current is IEnumerator) inner = owner.StartCoroutine((IEnumerator)current);
        }
    }
}
