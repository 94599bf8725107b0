// Stand-in for UnityEngine.Animator and its types: parameters and triggers are stored, and the state that Play sets advances its normalized time with time (no controller data).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Avatar : Object
    {
    }

    public enum AnimatorUpdateMode
    {
        Normal,
        AnimatePhysics,
        UnscaledTime
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate,
        CullUpdateTransforms,
        CullCompletely
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
        public float normalizedTime { get; internal set; }
    }

    public sealed class AnimationEvent
    {
        public string stringParameter { get; set; } = "";
        public string functionName { get; set; } = "";
        public float time { get; set; }
        public int intParameter { get; set; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> _ints = new Dictionary<string, int>();
        HashSet<string> _triggers = new HashSet<string>();
        string _state = "";
        float _startNormalized;
        float _startTime;
        float _speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }
        public bool applyRootMotion { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }

        internal override void OnCopied()
        {
            _ints = new Dictionary<string, int>(_ints);
            _triggers = new HashSet<string>(_triggers);
        }

        /// <summary>Playback speed; the current state's time runs at this rate (one unit per second at 1).</summary>
        public float speed
        {
            get { return _speed; }
            set
            {
                _startNormalized = NormalizedTime();
                _startTime = Time.time;
                _speed = value;
            }
        }

        public void SetInteger(string name, int value)
        {
            _ints[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return _ints.TryGetValue(name, out value) ? value : 0;
        }

        public void SetTrigger(string name)
        {
            _triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            _triggers.Remove(name);
        }

        /// <summary>Makes stateName ("State" on the base layer, or "Layer.State") current from normalizedTime (0 when not given).</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            _state = stateName.Contains(".") ? stateName : "Base Layer." + stateName;
            _startNormalized = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
            _startTime = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { fullPathHash = StringToHash(_state), normalizedTime = NormalizedTime() };
        }

        /// <summary>Moves the current state on by deltaTime at once (0 just applies what Play set).</summary>
        public void Update(float deltaTime)
        {
            _startNormalized = NormalizedTime() + deltaTime * _speed;
            _startTime = Time.time;
        }

        /// <summary>Without controller data states switch at once: never in a transition.</summary>
        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        float NormalizedTime()
        {
            return _startNormalized + (Time.time - _startTime) * _speed;
        }

        /// <summary>A stable 32-bit hash of the name (FNV-1a).</summary>
        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name)
            {
                h = (h ^ c) * 16777619;
            }
            return (int)h;
        }
    }
}
