// Stand-in for DOTween (DG.Tweening): a tween moves its value from where it is to the target over
// its duration in frame time, driven as DOTween is, by the Update of a hidden object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal int loopsDone;
        internal bool started;
        internal Action begin;
        internal Action<float> apply;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
    }

    public static class TweenSettingsExtensions
    {
        // runs the tween n times (-1: for ever)
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        // fires after the last run
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y), endValue, duration);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Tweener x = target.DOAnchorPosX(endValue.x, duration);
            Tweener y = target.DOAnchorPosY(endValue.y, duration);
            x.begin += y.begin;
            x.apply += y.apply;
            DOTween.tweens.Remove(y);
            return x;
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.To(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion from = target.rotation;
            Tweener t = DOTween.To(target, () => 0f, f => target.rotation = Quaternion.Lerp(from, endValue, f), 1f, duration);
            t.begin += () => from = target.rotation;
            return t;
        }

        // stops the target's tweens, first setting their end values when asked to complete
        public static int DOKill(this Component target, bool complete = false)
        {
            List<Tween> killed = DOTween.tweens.FindAll(t => ReferenceEquals(t.target, target));
            foreach (Tween t in killed)
            {
                DOTween.tweens.Remove(t);
                if (complete)
                {
                    if (!t.started) t.begin();
                    t.apply(1);
                }
            }
            return killed.Count;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static GameObject driver;

        internal static Tweener To(UnityEngine.Object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            if (driver == null)
            {
                tweens.Clear();
                driver = new GameObject("[DOTween]");
                driver.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
            float from = 0;
            Tweener t = new Tweener { target = target, duration = duration };
            t.begin = () => from = getter();
            // Progress maps linearly from start to end value here, whereas DOTween's default ease
            // is OutQuad, so a real tween halfway through its duration is already 75% of the way,
            // since 1 - (1 - 0.5)² = 0.75.
            t.apply = f => setter(from + (endValue - from) * f);
            tweens.Add(t);
            return t;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!tweens.Contains(t)) continue;
                if (t.target == null)
                {
                    tweens.Remove(t);
                    continue;
                }
                if (!t.started)
                {
                    t.started = true;
                    t.begin();
                }
                t.elapsed += deltaTime;
                t.apply(t.duration <= 0 ? 1 : Math.Min(t.elapsed / t.duration, 1));
                if (t.elapsed < t.duration) continue;
                t.loopsDone++;
                if (t.loops < 0 || t.loopsDone < t.loops)
                {
                    t.elapsed = 0;
                    t.apply(0);
                    continue;
                }
                tweens.Remove(t);
                if (t.onComplete != null) t.onComplete();
            }
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Update(Time.deltaTime); }
    }
}
