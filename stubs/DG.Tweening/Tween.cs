// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the tweens.
// A Tweener takes its start value from its getter when it first runs and sets, through its setter, the value at the
// eased fraction of its duration, exactly the end value at the end. A Sequence is a timeline of tweens and callbacks;
// its own ease maps its time onto that timeline, and a nested tween starts when the timeline reaches it.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object id, target;
        internal float duration, position;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal Sequence sequence;
        internal bool killed, startupDone, completed, backwards, playing = true;

        internal virtual void Startup() { }
        /// <summary>Shows the tween at the time to, coming from prev (negative before the first time).</summary>
        internal abstract void Render(float prev, float to);

        internal void Goto(float to)
        {
            // Frame steps summed in floats may fall a hair short of the end.
            to = to >= duration - 1e-4f ? duration : Mathf.Max(to, 0f);
            float prev = startupDone ? position : -1f;
            if (!startupDone) { startupDone = true; Startup(); }
            position = to;
            Render(prev, to);
            if (killed) return;
            bool wasCompleted = completed;
            completed = to >= duration;
            if (completed && !wasCompleted && !backwards)
            {
                Call(onComplete);
                if (sequence == null) killed = true;
            }
            else if (backwards && to <= 0f) playing = false;
        }

        /// <summary>Like the engine with a script, an exception in a callback is logged and the frame goes on.</summary>
        internal static void Call(TweenCallback callback)
        {
            try { callback?.Invoke(); }
            catch (Exception e) { Debug.LogError(e); }
        }

        /// <summary>The fraction of the change at the time p, by the ease; exactly 1 at the end.</summary>
        internal float Fraction(float p) => p >= duration ? 1f : DOTween.Evaluate(ease, p / duration);
    }

    public abstract class Tweener : Tween
    {
    }

    public sealed class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback callback; }

        readonly List<Item> m_items = new List<Item>();
        float m_last;

        internal Sequence() { ease = Ease.Linear; }

        internal Sequence Insert(float at, Tween t, TweenCallback callback)
        {
            if (t != null) { DOTween.s_tweens.Remove(t); t.sequence = this; }
            m_items.Add(new Item { at = at, tween = t, callback = callback });
            m_last = at;
            duration = Math.Max(duration, at + (t?.duration ?? 0f));
            return this;
        }

        internal Sequence AppendInterval(float interval)
        {
            m_last = duration;
            duration += interval;
            return this;
        }

        /// <summary>Where the last tween, callback or interval was put (Join puts the next one there too).</summary>
        internal float Last => m_last;

        internal override void Render(float prev, float to)
        {
            float a = prev < 0f ? -1f : Fraction(prev) * duration, b = Fraction(to) * duration;
            bool forward = b >= a;
            var items = new List<Item>(m_items);
            if (!forward) items.Reverse();
            foreach (Item it in items)
            {
                if (killed) return;
                float end = it.at + (it.tween?.duration ?? 0f);
                bool reached = forward ? it.at <= b && end > a : it.at < a && end >= b;
                if (!reached) continue;
                if (it.tween != null) it.tween.Goto(b - it.at);
                else if (!DOTween.SkipSequenceCallbacks) Call(it.callback);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal T2 startValue, endValue;
        internal TPlugOptions plugOptions;
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal Func<T1, T2> toStart;
        internal Func<TweenerCore<T1, T2, TPlugOptions>, float, T1> evaluate;

        internal override void Startup() => startValue = toStart(getter());
        internal override void Render(float prev, float to) => setter(evaluate(this, Fraction(to)));
    }
}
