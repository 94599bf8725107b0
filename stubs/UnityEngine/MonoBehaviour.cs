// Stand-in for UnityEngine.MonoBehaviour and its coroutines: messages found by name as Unity finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Coroutines resume here only when StepCoroutines is called. Unity's own engine loop resumes
    /// them.
    /// </summary>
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

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; protected internal set; }

        /// <summary>
        /// Progress here is only 0 before isDone and 1 after, while Unity reports values in between
        /// as an operation loads.
        /// </summary>
        public virtual float progress
        {
            get { return isDone ? 1f : 0f; }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal bool done;
        int frame = -1;
        bool inEndOfFrame;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        /// <summary>True when the coroutine may go on in this phase of the frame.</summary>
        internal bool Ready(bool endOfFrame)
        {
            object w = waitFor;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame && !(inEndOfFrame && frame == Time.frameCount);
            }
            if (endOfFrame || frame == Time.frameCount)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.time >= resumeAt;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).done;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            if (w is CustomYieldInstruction)
            {
                return !((CustomYieldInstruction)w).keepWaiting;
            }
            return true;
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void Advance(bool endOfFrame = false)
        {
            waitFor = null;
            frame = Time.frameCount;
            inEndOfFrame = endOfFrame;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    stack.Clear();
                    break;
                }
                if (!more)
                {
                    // A routine that stopped itself (its object deactivated) has an empty stack.
                    stack.TryPop(out top);
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator && !(cur is CustomYieldInstruction))
                {
                    stack.Push((IEnumerator)cur);
                    continue;
                }
                waitFor = cur;
                if (cur is WaitForSeconds)
                {
                    resumeAt = Time.time + ((WaitForSeconds)cur).seconds;
                }
                return;
            }
            done = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal bool awoken;
        internal bool started;

        internal override void OnCopied()
        {
            coroutines = new List<Coroutine>();
            awoken = false;
            started = false;
        }

        /// <summary>Calls the named Unity message if this behaviour's class (or a base) declares it.</summary>
        internal object SendUnityMessage(string message, params object[] args)
        {
            MethodInfo m = FindMessage(GetType(), message);
            if (m == null)
            {
                return null;
            }
            try
            {
                object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator)
                {
                    StartCoroutine((IEnumerator)r);
                }
                return r;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static MethodInfo FindMessage(Type type, string message)
        {
            MethodInfo found;
            if (_messages.TryGetValue((type, message), out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == message && !m.IsAbstract)
                    {
                        found = m;
                        break;
                    }
                }
            }
            _messages[(type, message)] = found;
            return found;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Begin(new Coroutine(routine));
        }

        Coroutine Begin(Coroutine c)
        {
            coroutines.Add(c);
            c.Advance();
            if (c.done)
            {
                coroutines.Remove(c);
            }
            return c;
        }

        /// <summary>Unity stops only the coroutines that were started with this method name; the game starts
        /// none by name, so none stops.</summary>
        public void StopCoroutine(string methodName)
        {
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                Stop(c);
            }
        }

        void Stop(Coroutine c)
        {
            c.stack.Clear();
            c.done = true;
            coroutines.Remove(c);
        }

        /// <summary>Resumes the coroutines that may go on in this phase of the frame.</summary>
        internal void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && coroutines.Contains(c) && c.Ready(endOfFrame))
                {
                    c.Advance(endOfFrame);
                }
                if (c.done)
                {
                    coroutines.Remove(c);
                }
            }
        }
    }
}
