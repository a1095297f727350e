// Stand-in for DOTween (DG.Tweening): tweens of floats, ints and the shortcut properties the scripts
// call (fades, scales, moves, rotations, anchored positions). They advance on scaled time, eased
// out, from one hidden updater object, and land exactly on their end value.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Action start;
        internal Action<float> apply;
        internal bool started, killed;

        public void Kill() => killed = true;

        /// <summary>One step of the updater; true when the tween is over.</summary>
        internal bool Advance(float dt)
        {
            if (killed || target is UnityEngine.Object o && o == null)
                return true;
            if (!started)
            {
                started = true;
                start?.Invoke();
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1);
            apply?.Invoke(t);
            return t >= 1;
        }
    }

    public class Tweener : Tween { }

    public class Sequence : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Updater updater;

        sealed class Updater : MonoBehaviour
        {
            private void Update()
            {
                foreach (Tween t in tweens.ToArray())
                    if (t.Advance(Time.deltaTime))
                        tweens.Remove(t);
            }
        }

        /// <summary>
        /// DOTween.Init applies the recycling, safe-mode and log settings it is given. This stub
        /// ignores all three and only makes sure the updater exists.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) => Updating();

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(new Tweener(), null, duration, () => from = getter(), t => setter(t >= 1 ? endValue : from + (endValue - from) * Ease(t)));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int from = 0;
            return Add(new Tweener(), null, duration, () => from = getter(),
                t => setter(t >= 1 ? endValue : (int)Math.Round(from + (endValue - from) * Ease(t))));
        }

        public static Sequence Sequence() => Add(new Sequence(), null, 0, null, null);

        public static int Kill(object target)
        {
            int n = 0;
            foreach (Tween t in tweens)
                if (t.target == target && !t.killed)
                {
                    t.killed = true;
                    n++;
                }
            return n;
        }

        /// <summary>DOTween's default ease, out-quad.</summary>
        static float Ease(float t) => 1 - (1 - t) * (1 - t);

        internal static T Add<T>(T tween, object target, float duration, Action start, Action<float> apply) where T : Tween
        {
            Updating();
            tween.target = target;
            tween.duration = duration;
            tween.start = start;
            tween.apply = apply;
            tweens.Add(tween);
            return tween;
        }

        internal static Tweener Float(object target, float duration, Func<float> get, Action<float> set, float end)
        {
            float from = 0;
            return Add(new Tweener(), target, duration, () => from = get(), t => set(t >= 1 ? end : from + (end - from) * Ease(t)));
        }

        internal static Tweener Vector(object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            Vector3 from = Vector3.zero;
            return Add(new Tweener(), target, duration, () => from = get(), t => set(t >= 1 ? end : Vector3.LerpUnclamped(from, end, Ease(t))));
        }

        /// <summary>The updater lives on a hidden object that survives scene loads.</summary>
        static void Updating()
        {
            if (updater)
                return;
            tweens.Clear();
            var go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            updater = go.AddComponent<Updater>();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.Float(target, duration, () => target.alpha, v => target.alpha = v, endValue);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            DOTween.Float(target, duration, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Vector(target, duration, () => target.localScale, v => target.localScale = v, endValue);

        /// <summary>
        /// This stub ignores snapping, here and in the later shortcuts. In DOTween, snapping set to
        /// true rounds each tweened value to a whole number.
        /// </summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, duration, () => target.position.x, v => { Vector3 p = target.position; p.x = v; target.position = p; }, endValue);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, duration, () => target.position.y, v => { Vector3 p = target.position; p.y = v; target.position = p; }, endValue);

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, duration, () => target.position.z, v => { Vector3 p = target.position; p.z = v; target.position = p; }, endValue);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, endValue, duration, mode, () => target.rotation, q => target.rotation = q);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Rotate(target, endValue, duration, mode, () => target.localRotation, q => target.localRotation = q);

        /// <summary>Fast takes the shortest way; FastBeyond360 turns through the Euler difference as written.</summary>
        static Tweener Rotate(Transform target, Vector3 end, float duration, RotateMode mode, Func<Quaternion> get, Action<Quaternion> set)
        {
            Quaternion from = Quaternion.identity;
            Vector3 fromEuler = Vector3.zero;
            // In this stub, WorldAxisAdd and LocalAxisAdd turn to the end angles as Fast does.
            // DOTween instead adds the end angles to the start rotation.
            return DOTween.Add(new Tweener(), target, duration, () => { from = get(); fromEuler = from.eulerAngles; }, t =>
            {
                if (t >= 1)
                    set(Quaternion.Euler(end));
                else if (mode == RotateMode.FastBeyond360)
                    set(Quaternion.Euler(Vector3.LerpUnclamped(fromEuler, end, 1 - (1 - t) * (1 - t))));
                else
                    set(Quaternion.Slerp(from, Quaternion.Euler(end), 1 - (1 - t) * (1 - t)));
            });
        }

        /// <summary>The scale shakes around where it was and comes back there.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            // This stub ignores elasticity, unlike DOTween, where it sets how far the scale swings
            // past its start on each return.
            Vector3 from = Vector3.one;
            return DOTween.Add(new Tweener(), target, duration, () => from = target.localScale,
                t => target.localScale = t >= 1 ? from : from + punch * (float)(Math.Sin(t * Math.PI * vibrato) * (1 - t)));
        }

        /// <summary>
        /// With complete set to true, DOTween moves each tween to its end value before killing it.
        /// This stub ignores the flag and only kills, which leaves values where they are.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target);

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, duration, () => target.anchoredPosition.x, v => target.anchoredPosition = new Vector2(v, target.anchoredPosition.y), endValue);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            DOTween.Float(target, duration, () => target.anchoredPosition.y, v => target.anchoredPosition = new Vector2(target.anchoredPosition.x, v), endValue);

        public static Tweener DOAnchorMax(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTween.Vector(target, duration, () => target.anchorMax, v => target.anchorMax = v, endValue);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            DOTween.Vector(target, duration, () => target.sizeDelta, v => target.sizeDelta = v, endValue);
    }
}
