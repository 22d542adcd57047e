// Stand-in for DOTween's shortcuts: each tween runs from the value at its start to the end.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Start values are read when the tween is made, and motion is linear. DOTween reads them when
    /// the tween starts and eases with OutQuad by default.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            Color from = target.color;
            return new Tween(target, duration, t => target.color = new Color(from.r, from.g, from.b, from.a + (endValue - from.a) * t));
        }

        public static Tween DOFade(this AudioSource target, float endValue, float duration)
        {
            float from = target.volume;
            return new Tween(target, duration, t => target.volume = from + (endValue - from) * t);
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tween(target, duration, t => target.position = from + (endValue - from) * t);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(target, duration, t => target.localScale = from + (endValue - from) * t);
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.sizeDelta;
            return new Tween(target, duration, t => target.sizeDelta = from + (endValue - from) * t);
        }
    }
}
