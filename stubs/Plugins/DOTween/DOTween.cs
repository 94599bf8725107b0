// Stand-in for DOTween (DG.Tweening): value tweens advanced each engine frame by a hidden ticker object.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>The hidden object whose Update advances every tween, once per frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Tick();
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

    /// <summary>
    /// Only these two eases exist in this stub, where DOTween offers many; any value other than
    /// OutQuad is applied linearly by Step.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad
    }

    /// <summary>
    /// Unlike DOTween, this stub has no loops, delays, pausing or sequences: every tween plays
    /// once, from its first tick, and is dropped from the list once complete.
    /// </summary>
    public abstract class Tween
    {
        internal float duration;
        internal float elapsed;
        internal bool started;
        internal bool isIndependentUpdate;
        internal bool snapping;
        internal object target;
        internal Ease easeType = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;
        internal bool killed;

        /// <summary>Reads the start value on the first step, then sets the value at the eased fraction.</summary>
        internal abstract void Apply(float fraction);

        internal void Step(float dt)
        {
            elapsed += dt;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            Apply(easeType == Ease.OutQuad ? t * (2f - t) : t);
            if (onUpdate != null)
            {
                onUpdate();
            }
            if (t >= 1f && !killed)
            {
                killed = true;
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> _getter;
        readonly DOSetter<T> _setter;
        readonly T _end;
        readonly System.Func<T, T, float, bool, T> _lerp;
        T _start;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, System.Func<T, T, float, bool, T> lerp)
        {
            _getter = getter;
            _setter = setter;
            _end = end;
            _lerp = lerp;
            this.duration = duration;
        }

        internal override void Apply(float fraction)
        {
            if (!started)
            {
                started = true;
                _start = _getter();
            }
            _setter(_lerp(_start, _end, fraction, snapping));
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> _tweens = new List<Tween>();
        static DOTweenComponent _ticker;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, t, snap) =>
            {
                float v = a + (b - a) * t;
                return snap ? (float)System.Math.Round(v) : v;
            }));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new ValueTweener<Vector2>(getter, setter, endValue, duration, (a, b, t, snap) =>
            {
                Vector2 v = a + (b - a) * t;
                return snap ? new Vector2((float)System.Math.Round(v.x), (float)System.Math.Round(v.y)) : v;
            }));
        }

        /// <summary>A fresh engine (EngineLoop.Reset destroyed the ticker) starts with no tweens.</summary>
        static Tweener Add(Tweener t)
        {
            if (_ticker == null)
            {
                _tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                _ticker = go.AddComponent<DOTweenComponent>();
            }
            _tweens.Add(t);
            return t;
        }

        internal static void Tick()
        {
            foreach (Tween t in _tweens.ToArray())
            {
                if (!t.killed)
                {
                    t.Step(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                }
            }
            _tweens.RemoveAll(t => t.killed);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Tweener SetOptions(this Tweener t, bool snapping)
        {
            t.snapping = snapping;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete it first jumps to the end and calls OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed)
            {
                return;
            }
            if (complete)
            {
                t.Step(t.duration - t.elapsed);
            }
            t.killed = true;
        }
    }
}
