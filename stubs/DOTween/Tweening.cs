// Stand-in for DOTween's core (DG.Tweening): the Tween/Tweener types, Ease, LoopType, RotateMode,
// PathType, PathMode, TweenCallback, the tween settings (SetEase, SetLoops, OnComplete, Kill) and the
// clock that plays every tween on the engine's simulated time (UnityEngine.Engine.Tick).
// Written from the game's calls, not from DOTween's source.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

// Declared so the scripts' `using DG;` compiles.
namespace DG { internal static class NamespaceMarker { } }

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // The curves the scripts use.
    public enum Ease
    {
        Linear, InBack, OutBack
    }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public enum PathType { Linear }

    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

    /// <summary>A running animation of one value of one target.</summary>
    public class Tween
    {
        internal object target;          // what DOKill(target) matches; a destroyed one kills the tween
        internal float duration;         // one loop, in seconds
        internal float elapsed;
        internal int loops = 1;          // -1: for ever
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        internal bool started, killed;
        internal Action begin;           // reads the start value when the tween starts playing
        internal Action<float> apply;    // sets the value at t (0 start, 1 end; beyond for overshoot)

        internal Tween() { }

        internal void Advance(float dt)
        {
            if (TweenClock.IsDead(target)) { killed = true; return; }   // dies silently
            if (!started) Begin();
            elapsed += dt;
            if (loops >= 0 && elapsed >= duration * loops - 1e-4f) { Finish(); return; }
            int k = duration > 0 ? (int)(elapsed / duration) : 0;
            float p = duration > 0 ? (elapsed - k * duration) / duration : 1f;
            SetAt(k, p);
        }

        /// <summary>Jumps to the end of the last loop, stops and runs OnComplete.</summary>
        internal void Finish()
        {
            if (killed) return;
            if (!started) Begin();
            SetAt(loops > 0 ? loops - 1 : 0, 1f);
            killed = true;
            if (onComplete != null) onComplete();
        }

        void Begin()
        {
            started = true;
            if (begin != null) begin();
        }

        void SetAt(int loop, float p)
        {
            if (apply == null) return;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) apply(TweenClock.Evaluate(ease, 1f - p));
            else apply(TweenClock.Evaluate(ease, p));
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    /// <summary>Settings chained on a tween; a null tween is ignored.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.ease = ease;
            return t;
        }

        /// <summary>loops: how many times to play, -1 for ever (0 plays once).</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null) t.loops = loops < 0 ? -1 : Math.Max(1, loops);
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null) t.loopType = loopType;
            return SetLoops(t, loops);
        }

        /// <summary>Runs after the last loop (never for an endless tween, a killed one or a dead target).</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; complete=true first jumps to its end and runs OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed) return;
            if (complete) t.Finish();
            t.killed = true;
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Plays every live tween once a frame on the engine's clock.</summary>
    internal static class TweenClock
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static TweenClock()
        {
            Engine.Tick += Update;
            Engine.Resetting += () =>
            {
                foreach (Tween t in tweens) t.killed = true;
                tweens.Clear();
            };
        }

        internal static T Add<T>(T t) where T : Tween
        {
            tweens.Add(t);
            return t;
        }

        static void Update(float dt)
        {
            // A copy: callbacks may start or kill tweens; new ones play from the next frame.
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                try { t.Advance(dt); }
                catch (Exception e)
                {
                    t.killed = true;
                    Console.WriteLine("DOTween: " + e);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }

        /// <summary>DOKill: stops the tweens of target; complete=true runs each to its end first.</summary>
        internal static int Kill(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || !ReferenceEquals(t.target, target)) continue;
                n++;
                if (complete) t.Finish();
                t.killed = true;
            }
            tweens.RemoveAll(t => t.killed);
            return n;
        }

        /// <summary>True for a missing or destroyed target, or a component whose GameObject is gone.</summary>
        internal static bool IsDead(object target)
        {
            if (target == null) return true;
            try
            {
                if (target is Component c) return c == null || c.gameObject == null;
                if (target is UnityEngine.Object o) return o == null;
            }
            catch (Exception) { return true; }
            return false;
        }

        internal static float Evaluate(Ease ease, float p)
        {
            const float c1 = 1.70158f, c3 = c1 + 1f;
            switch (ease)
            {
                case Ease.InBack: return c3 * p * p * p - c1 * p * p;
                case Ease.OutBack: { float q = p - 1f; return 1f + c3 * q * q * q + c1 * q * q; }
                default: return p;   // Linear
            }
        }
    }
}
