// Unity engine stand-in: the frame loop and coroutines. PlayerLoop.RunFrame runs one frame:
// Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame, delayed destroys; Time advances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

        internal static void Register(MonoBehaviour b)
        {
            if (!behaviours.Contains(b)) behaviours.Add(b);
        }

        internal static void DestroyLater(Object obj, float when) { destroys.Add(new KeyValuePair<Object, float>(obj, when)); }

        /// <summary>Runs one frame of deltaTime seconds (1/60 by default).</summary>
        public static void RunFrame(float deltaTime = 1f / 60f)
        {
            Time.Advance(deltaTime);
            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] now = behaviours.ToArray();
            foreach (MonoBehaviour b in now)
                if (!b.started && Live(b)) { b.started = true; Messages.Call(b, "Start"); }
            Each(now, "FixedUpdate");
            Resume(c => c.waitFixed);
            Each(now, "Update");
            Resume(c => !c.waitFixed && !c.waitEnd && c.Ready());
            Each(now, "LateUpdate");
            Resume(c => c.waitEnd);
            foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(d);
                Object.DestroyImmediate(d.Key);
            }
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.isActiveAndEnabled; }

        static void Each(MonoBehaviour[] now, string message)
        {
            foreach (MonoBehaviour b in now)
                if (b.started && Live(b)) Messages.Call(b, message);
        }

        static void Resume(Func<Coroutine, bool> due)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || (c.frame == Time.frameCount && !c.waitEnd) || !due(c)) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            if (!owner.isActiveAndEnabled)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs a coroutine until it waits for something or ends.</summary>
        static void Step(Coroutine c)
        {
            c.Clear();
            c.frame = Time.frameCount;
            while (!c.done)
            {
                if (c.owner.destroyed) { c.done = true; break; }
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; break; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.wakeTime = Time.time + w.seconds;
                else if (y is WaitForFixedUpdate) c.waitFixed = true;
                else if (y is WaitForEndOfFrame) c.waitEnd = true;
                else if (y is Coroutine other) c.waitFor = other;
                else if (y is AsyncOperation op) c.waitOp = op;
                break;
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner) c.done = true;
        }

        /// <summary>Destroys every object and forgets every coroutine, as loading an empty scene would.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.live.ToArray()) if (g.transform.parent == null) Object.DestroyImmediate(g);
            behaviours.Clear();
            coroutines.Clear();
            destroys.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, waitFixed, waitEnd;
        internal float wakeTime;
        internal Coroutine waitFor;
        internal AsyncOperation waitOp;
        internal int frame = -1;

        internal void Clear()
        {
            waitFixed = waitEnd = false;
            wakeTime = 0;
            waitFor = null;
            waitOp = null;
        }

        internal bool Ready()
        {
            return Time.time >= wakeTime && (waitFor == null || waitFor.done) && (waitOp == null || waitOp.isDone);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A yield instruction that keeps the coroutine waiting while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    /// <summary>An operation that runs beside the frame loop; a coroutine that yields it resumes once isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
    }
}
