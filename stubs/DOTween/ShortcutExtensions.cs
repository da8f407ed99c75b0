// Stand-in for DOTween's shortcut extensions (DG.Tweening.ShortcutExtensions): the DO… methods the
// game calls on Transform, Image, SpriteRenderer, AudioSource and Material, and DOKill.
// Each reads its start value when it starts playing and changes the value over the duration.
// Written from the game's calls, not from DOTween's source.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static readonly System.Random shakeRandom = new System.Random();   // keeps UnityEngine.Random's draws for the game

        // ---- Transform: move, scale, rotate, path, shake ----
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.position, v => t.position = v, endValue, L3);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.localPosition, v => t.localPosition = v, endValue, L3);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.localScale, v => t.localScale = v, endValue, L3);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return DOScale(t, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () => t.localScale.x,
                x => { Vector3 s = t.localScale; t.localScale = new Vector3(x, s.y, s.z); }, endValue, LF);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return To(t, duration, () => t.localScale.y,
                y => { Vector3 s = t.localScale; t.localScale = new Vector3(s.x, y, s.z); }, endValue, LF);
        }

        /// <summary>Rotates (world rotation) to endValue in Euler degrees. Fast: the short way round on
        /// each axis; FastBeyond360: the whole angle from the start (720 = two turns).</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, endValue, duration, mode, () => t.eulerAngles, v => t.eulerAngles = v);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(t, endValue, duration, mode, () => t.localEulerAngles, v => t.localEulerAngles = v);
        }

        /// <summary>Moves the world position from where it is through the waypoints, at even speed.</summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10)
        {
            // pathType, pathMode and resolution are ignored in this stub, so the object always
            // runs along straight lines between the waypoints, while DOTween curves the path
            // through them for PathType.CatmullRom.
            if (TweenClock.IsDead(t)) return null;
            Tweener tw = new Tweener { target = t, duration = duration };
            Vector3[] pts = null;
            float[] along = null;
            tw.begin = () =>
            {
                List<Vector3> ctrl = new List<Vector3> { t.position };
                if (path != null) ctrl.AddRange(path);
                pts = ctrl.ToArray();
                along = new float[pts.Length];
                for (int i = 1; i < pts.Length; i++) along[i] = along[i - 1] + Distance(pts[i - 1], pts[i]);
            };
            tw.apply = p => t.position = PointAlong(pts, along, p);
            return TweenClock.Add(tw);
        }

        /// <summary>
        /// This shake and the two below ignore randomness and give each axis its own uniform random
        /// offset, while DOTween uses randomness to vary the shake's direction.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato, snapping, fadeOut, () => t.localPosition, v => t.localPosition = v);
        }


        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato, false, fadeOut, () => t.localEulerAngles, v => t.localEulerAngles = v);
        }


        public static Tweener DOShakeScale(this Transform t, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato, false, fadeOut, () => t.localScale, v => t.localScale = v);
        }


        // ---- colours, fill, volume, material ----
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return To(target, duration, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, LF);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return To(target, duration, () => target.color.a, a => target.color = WithAlpha(target.color, a), endValue, LF);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return To(target, duration, () => target.volume, v => target.volume = Clamp01(v), endValue, LF);
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return To(target, duration, () => target.color, c => target.color = c, endValue, LC);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return To(target, duration, () => target.fillAmount, v => target.fillAmount = Clamp01(v), Clamp01(endValue), LF);
        }

        public static Tweener DOOffset(this Material target, Vector2 endValue, float duration)
        {
            return To(target, duration, () => target.mainTextureOffset, v => target.mainTextureOffset = v, endValue, L2);
        }

        // ---- DOKill: stops the target's tweens; complete=true runs them to their end and OnComplete ----
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenClock.Kill(target, complete);
        }

        public static int DOKill(this Material target, bool complete = false)
        {
            return TweenClock.Kill(target, complete);
        }

        // ---- helpers ----
        static Tweener To<T>(object target, float duration, Func<T> get, Action<T> set, T endValue,
            Func<T, T, float, T> lerp, Func<T, T> endFrom = null)
        {
            if (TweenClock.IsDead(target)) return null;
            Tweener tw = new Tweener { target = target, duration = duration };
            T start = default(T), end = endValue;
            tw.begin = () => { start = get(); if (endFrom != null) end = endFrom(start); };
            tw.apply = p => set(lerp(start, end, p));
            return TweenClock.Add(tw);
        }

        static Tweener Rotate(Transform t, Vector3 endValue, float duration, RotateMode mode, Func<Vector3> get, Action<Vector3> set)
        {
            Func<Vector3, Vector3> endFrom = s =>
            {
                switch (mode)
                {
                    case RotateMode.FastBeyond360: return endValue;
                    default: return new Vector3(s.x + Delta(s.x, endValue.x), s.y + Delta(s.y, endValue.y), s.z + Delta(s.z, endValue.z));
                }
            };
            return To(t, duration, get, set, endValue, L3, endFrom);
        }

        static Tweener Shake(Transform t, float duration, Vector3 strength, int vibrato, bool snapping, bool fadeOut,
            Func<Vector3> get, Action<Vector3> set)
        {
            if (TweenClock.IsDead(t)) return null;
            Tweener tw = new Tweener { target = t, duration = duration };
            Vector3 start = default(Vector3);
            Vector3[] offsets = null;   // random offsets, shrinking to zero at the end
            tw.begin = () =>
            {
                start = get();
                int n = Math.Max(2, (int)Math.Round(vibrato * duration));
                offsets = new Vector3[n + 1];
                offsets[0] = offsets[n] = new Vector3(0, 0, 0);
                for (int i = 1; i < n; i++)
                {
                    float k = fadeOut ? 1f - (float)i / n : 1f;
                    offsets[i] = new Vector3(Rnd() * strength.x * k, Rnd() * strength.y * k, Rnd() * strength.z * k);
                }
            };
            tw.apply = p =>
            {
                int n = offsets.Length - 1;
                float f = Clamp01(p) * n;
                int i = Math.Min((int)f, n - 1);
                Vector3 o = L3(offsets[i], offsets[i + 1], f - i);
                Vector3 v = new Vector3(start.x + o.x, start.y + o.y, start.z + o.z);
                if (snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
                set(v);
            };
            return TweenClock.Add(tw);
        }

        static float Rnd() { return (float)(shakeRandom.NextDouble() * 2 - 1); }

        static float LF(float a, float b, float t) { return a + (b - a) * t; }
        static Vector2 L2(Vector2 a, Vector2 b, float t) { return new Vector2(LF(a.x, b.x, t), LF(a.y, b.y, t)); }
        static Vector3 L3(Vector3 a, Vector3 b, float t) { return new Vector3(LF(a.x, b.x, t), LF(a.y, b.y, t), LF(a.z, b.z, t)); }
        static Color LC(Color a, Color b, float t) { return new Color(LF(a.r, b.r, t), LF(a.g, b.g, t), LF(a.b, b.b, t), LF(a.a, b.a, t)); }
        static Color WithAlpha(Color c, float a) { return new Color(c.r, c.g, c.b, a); }
        static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }

        /// <summary>The signed short way from angle a to angle b, in (-180, 180].</summary>
        static float Delta(float a, float b)
        {
            float d = (b - a) % 360f;
            if (d > 180f) d -= 360f;
            if (d <= -180f) d += 360f;
            return d;
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            float x = b.x - a.x, y = b.y - a.y, z = b.z - a.z;
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }

        static Vector3 PointAlong(Vector3[] pts, float[] along, float p)
        {
            float total = along[along.Length - 1];
            if (pts.Length == 1 || total <= 0) return pts[pts.Length - 1];
            float d = Clamp01(p) * total;
            int i = 1;
            while (i < pts.Length - 1 && along[i] < d) i++;
            float seg = along[i] - along[i - 1];
            return L3(pts[i - 1], pts[i], seg > 0 ? (d - along[i - 1]) / seg : 1f);
        }
    }
}
