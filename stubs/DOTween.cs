// Stand-in for DOTween (DG.Tweening): tweens that move a transform's local y linearly in scaled
// time, from where it is when the tween begins. A hidden object's Update drives them, so a panel
// that is switched off still finishes its slide and its OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour
    {
        ErrorsOnly
    }

    public delegate void TweenCallback();

    public class Tween
    {
        internal Transform target;
        internal float endY, duration;
        internal TweenCallback onComplete;
        float startY, elapsed;
        bool begun;

        /// <summary>Moves on by dt; returns the time left over once finished, or -1 while running.</summary>
        internal virtual float Step(float dt)
        {
            if (!begun)
            {
                begun = true;
                startY = target.localPosition.y;
            }
            elapsed += dt;
            float k = duration > 0 ? Math.Min(1, elapsed / duration) : 1;
            var p = target.localPosition;
            p.y = startY + (endY - startY) * k;
            target.localPosition = p;
            return k < 1 ? -1 : Complete(elapsed - duration);
        }

        protected float Complete(float left)
        {
            onComplete?.Invoke();
            return left;
        }
    }

    public class Tweener : Tween
    {
    }

    /// <summary>Plays its tweens one after another.</summary>
    public class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.Playing.Remove(t);
            tweens.Add(t);
            return this;
        }

        internal override float Step(float dt)
        {
            for (; tweens.Count > 0; tweens.RemoveAt(0))
                if ((dt = tweens[0].Step(dt)) < 0)
                    return -1;
            return Complete(dt);
        }
    }

    public static class DOTween
    {
        class Runner : MonoBehaviour
        {
            internal readonly List<Tween> tweens = new List<Tween>();

            void Update()
            {
                foreach (var t in tweens.ToArray())
                    if (t.Step(Time.deltaTime) >= 0)
                        tweens.Remove(t);
            }
        }

        static Runner runner;

        internal static List<Tween> Playing
        {
            get
            {
                if (runner == null)
                    runner = new GameObject("[DOTween]").AddComponent<Runner>();
                return runner.tweens;
            }
        }

        internal static T Play<T>(T t) where T : Tween
        {
            Playing.Add(t);
            return t;
        }

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Sequence Sequence() => Play(new Sequence());
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Play(new Tweener { target = target, endY = endValue, duration = duration });
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}
