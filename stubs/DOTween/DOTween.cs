// Replacement for DOTween (not served): a tween moves its value from the getter's value to the end
// value over its duration with the engine stand-in's frame loop, then calls OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>A tween's vector options (AnimationOnClose names the namespace; nothing sets them).</summary>
    public struct VectorOptions
    {
    }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease { Linear = 1, OutQuad = 6 }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool active = true;

        internal abstract void Apply(float t);

        /// <summary>Advances the tween; false once it has ended.</summary>
        internal bool Step(float dt)
        {
            if (!active) return false;
            elapsed += dt;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            Apply(Eased(t));
            if (t < 1) return true;
            Complete();
            return false;
        }

        internal void Complete()
        {
            active = false;
            onComplete?.Invoke();
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        public bool IsPlaying() { return active; }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) { Apply(1); Complete(); }
            active = false;
        }
    }

    public abstract class Tweener : Tween
    {
    }

    sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T[] ends;
        readonly float[] durations;
        T from;
        bool started;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T[] ends, float[] durations, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.ends = ends;
            this.durations = durations;
            this.lerp = lerp;
            foreach (float d in durations) duration += d;
        }

        /// <summary>Along the waypoints, each taking its share of the eased time.</summary>
        internal override void Apply(float t)
        {
            if (!started) { from = getter(); started = true; }
            float at = t * duration;
            T start = from;
            for (int i = 0; i < ends.Length; i++)
            {
                if (at <= durations[i] || i == ends.Length - 1)
                {
                    setter(lerp(start, ends[i], durations[i] <= 0 ? 1 : Mathf.Clamp01(at / durations[i])));
                    return;
                }
                at -= durations[i];
                start = ends[i];
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Driver driver;

        class Driver : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in tweens.ToArray())
                    if (!t.Step(Time.deltaTime)) tweens.Remove(t);
            }
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (driver == null) driver = new GameObject("[DOTween]").AddComponent<Driver>();
            tweens.Add(tween);
            return tween;
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Vector3>(getter, setter, new[] { endValue }, new[] { duration }, Vector3.Lerp));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new TweenerCore<Color>(getter, setter, new[] { endValue }, new[] { duration }, Color.Lerp));
        }

        public static Tweener ToArray(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3[] endValues, float[] durations)
        {
            return Add(new TweenerCore<Vector3>(getter, setter, endValues, durations, Vector3.Lerp));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration);
        }
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>A tween path (no path tweens are made here).</summary>
    public class Path
    {
    }
}
