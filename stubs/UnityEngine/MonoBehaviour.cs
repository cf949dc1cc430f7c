// Stand-in for the engine's MonoBehaviour: the base of the game scripts, with their coroutines
// and their invokes by name, both in scaled time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;
        internal List<Coroutine> routines = new List<Coroutine>();
        internal List<Invocation> invokes = new List<Invocation>();

        internal class Invocation
        {
            public string method;
            public float due, rate;
        }

        public static void print(object message) { Debug.Log(message); }

        /// <summary>
        /// Starts even on an inactive object; Unity logs an error there and starts nothing.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine, this);
            routines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in routines) c.done = true;
            routines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = -1f });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // A repeatRate of zero or less runs once here; Unity throws for rates that small.
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }

        /// <summary>Runs the invokes and coroutines that are due; the engine calls it once a frame.</summary>
        internal void Tick()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                for (int guard = 0; guard < 1000 && invokes.Contains(i) && Time.time >= i.due && !destroyed; guard++)
                {
                    if (i.rate > 0f) i.due += i.rate;
                    else invokes.Remove(i);
                    Runtime.Call(this, i.method);
                }
            }
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && c.Ready()) c.Step();
            routines.RemoveAll(c => c.done);
        }

        internal override Component CloneFor(GameObject clone)
        {
            MonoBehaviour m = (MonoBehaviour)base.CloneFor(clone);
            m.awoken = m.started = m.live = false;
            m.routines = new List<Coroutine>();
            m.invokes = new List<Invocation>();
            return m;
        }
    }
}
