// Stand-in for UnityEngine.Animation, AnimationState and AnimationClip (legacy animation): a playing state's time runs
// with the frames and stops at its clip's end; the clip's events call their functions on the object's behaviours as
// the time passes them. No curves are sampled.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        /// <summary>Seconds; settable here, where no curves give it.</summary>
        public float length { get; set; }

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
        }
    }

    public sealed class AnimationState
    {
        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
        }

        public string name { get; private set; }
        public AnimationClip clip { get; private set; }
        public float time { get; set; }
        public bool enabled { get; set; }

        public float length
        {
            get { return clip.length; }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 1f; }
            set { time = value * length; }
        }
    }

    public class Animation : Behaviour
    {
        static readonly List<Animation> _all = new List<Animation>();

        Dictionary<string, AnimationState> _states = new Dictionary<string, AnimationState>();
        AnimationClip _clip;
        bool _autoPlayed;

        Animation()
        {
            Track(this);
        }

        internal override void OnCopied()
        {
            Dictionary<string, AnimationState> states = _states;
            _states = new Dictionary<string, AnimationState>();
            foreach (AnimationState s in states.Values)
            {
                _states[s.name] = new AnimationState(s.name, s.clip);
            }
            _autoPlayed = false;
            Track(this);
        }

        /// <summary>The default clip, played when the object first runs, as Unity plays it automatically.</summary>
        public AnimationClip clip
        {
            get { return _clip; }
            set
            {
                _clip = value;
                if (value != null && this[value.name] == null)
                {
                    AddClip(value, value.name);
                }
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return _states.TryGetValue(name, out s) ? s : null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            _states[newName] = new AnimationState(newName, clip);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        public bool Play()
        {
            return _clip != null && Play(_clip.name);
        }

        /// <summary>Plays the state from its start, stopping the others.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            foreach (AnimationState s in _states.Values)
            {
                s.enabled = false;
            }
            state.time = 0f;
            state.enabled = true;
            return true;
        }

        static void Track(Animation a)
        {
            _all.Add(a);
        }

        internal static void Tick(float deltaTime)
        {
            _all.RemoveAll(a => a.destroyed);
            foreach (Animation a in _all.ToArray())
            {
                if (a.isActiveAndEnabled)
                {
                    a.Step(deltaTime);
                }
            }
        }

        void Step(float deltaTime)
        {
            // Plays the default clip on the first step whatever else is set, where Unity plays it
            // automatically only while playAutomatically is on, which is its default.
            if (!_autoPlayed)
            {
                _autoPlayed = true;
                Play();
            }
            foreach (AnimationState s in new List<AnimationState>(_states.Values))
            {
                if (!s.enabled)
                {
                    continue;
                }
                float from = s.time;
                // Time advances by deltaTime alone, as no state here has a speed of its own.
                s.time = Mathf.Min(from + deltaTime, s.length);
                bool end = s.time >= s.length;
                foreach (AnimationEvent e in s.clip.events.ToArray())
                {
                    if (e.time >= from && (e.time < s.time || (end && e.time <= s.length)))
                    {
                        Fire(e);
                    }
                }
                // Every state stops at its clip's end here, where Unity would loop or wrap it by
                // the state's wrapMode.
                if (end)
                {
                    s.enabled = false;
                }
            }
        }

        /// <summary>Calls the event's function on each behaviour of the object that has it, with the parameter its signature takes.</summary>
        void Fire(AnimationEvent e)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                MethodInfo m = b.GetType().GetMethod(e.functionName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null)
                {
                    continue;
                }
                ParameterInfo[] ps = m.GetParameters();
                Type t = ps.Length > 0 ? ps[0].ParameterType : null;
                // A parameter that is not int or string gets the event itself, where Unity would
                // pass floatParameter to a float and objectReferenceParameter to an Object.
                object[] args = t == null ? null : new object[] { t == typeof(int) ? e.intParameter : t == typeof(string) ? e.stringParameter : (object)e };
                try
                {
                    m.Invoke(b, args);
                }
                catch (TargetInvocationException ex)
                {
                    Debug.LogException(ex.InnerException);
                }
            }
        }
    }
}
