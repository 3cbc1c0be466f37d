// Stand-in for DOTween (DG.Tweening): the chained settings and the DO* shortcuts the game calls on
// transforms and UI graphics.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independent = isIndependentUpdate; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
	}

	public static class ShortcutExtensions
	{
		static float F(float a, float b, float t) { return a + (b - a) * t; }
		static Vector2 V2(Vector2 a, Vector2 b, float t) { return new Vector2(F(a.x, b.x, t), F(a.y, b.y, t)); }
		static Vector3 V3(Vector3 a, Vector3 b, float t) { return Vector3.LerpUnclamped(a, b, t); }
		static Color C(Color a, Color b, float t) { return Color.LerpUnclamped(a, b, t); }
		// RotateMode.Fast takes the short way round on each axis.
		static Vector3 Shortest(Vector3 from, Vector3 to)
		{
			return new Vector3(from.x + Delta(from.x, to.x), from.y + Delta(from.y, to.y), from.z + Delta(from.z, to.z));
		}
		static float Delta(float a, float b) { float d = (b - a) % 360f; if (d > 180f) d -= 360f; if (d < -180f) d += 360f; return d; }

		static Tweener Make<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> adjust = null)
		{
			return DOTween.Add(new TweenerCore<T>(target, get, set, end, duration, lerp, adjust));
		}

		// ---- Transform ----
		public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Make(t, () => t.position, v => t.position = v, endValue, duration, V3); }
		/// <summary>
		/// snapping is ignored by every shortcut in this stub; in DOTween, true makes the tweened
		/// values snap to whole numbers.
		/// </summary>
		public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return Make(t, () => t.localPosition.y, v => { var p = t.localPosition; p.y = v; t.localPosition = p; }, endValue, duration, F); }
		public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Make(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration, V3, mode == RotateMode.Fast ? Shortest : null);
		}
		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return Make(t, () => t.localScale, v => t.localScale = v, endValue, duration, V3); }

		// ---- RectTransform ----
		public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) { return Make(t, () => t.anchoredPosition, v => t.anchoredPosition = v, endValue, duration, V2); }
		public static Tweener DOAnchorPos3D(this RectTransform t, Vector3 endValue, float duration, bool snapping = false) { return Make(t, () => t.anchoredPosition3D, v => t.anchoredPosition3D = v, endValue, duration, V3); }

		// ---- UI graphics ----
		public static Tweener DOColor(this Graphic g, Color endValue, float duration) { return Make(g, () => g.color, v => g.color = v, endValue, duration, C); }

		// ---- by target ----
		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
	}
}
