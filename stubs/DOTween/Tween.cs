// Stand-in for DOTween (DG.Tweening): tweens, sequences and the runner that moves them each frame.
// Written from the game's calls, not from DOTween's source.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T value);

	public enum LoopType { Restart, Yoyo, Incremental }
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash
	}

	public abstract class Tween
	{
		internal object target;
		internal float duration, delay, delayLeft;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool independent, autoKill = true;
		internal TweenCallback onComplete, onStart, onUpdate, onKill;
		internal Sequence owner;
		internal bool active = true, playing = true, started, completed, delayDone;
		internal float elapsed;
		internal int lastLoop;

		internal float FullDuration { get { return delay + duration * Math.Max(loops, 1); } }

		public bool IsActive() { return active; }
		public bool IsPlaying() { return active && playing && !completed; }
		public bool IsComplete() { return completed; }
		public float Duration(bool includeLoops = true) { return includeLoops ? duration * Math.Max(loops, 1) : duration; }
		public void Kill(bool complete = false)
		{
			if (!active) return;
			if (complete) Complete();
			if (!active) return;
			active = false;
			DOTween.Fire(onKill);
		}
		public void Complete()
		{
			if (!active || completed || loops == -1) return;
			EnsureStarted();
			Render(duration * loops);
			Finish();
		}
		// Yielded from a coroutine, waits until the tween has completed or was killed.
		public YieldInstruction WaitForCompletion() { return new TweenWait(this); }
		sealed class TweenWait : YieldInstruction, System.Collections.IEnumerator
		{
			readonly Tween t;
			public TweenWait(Tween t) { this.t = t; }
			public object Current { get { return null; } }
			public bool MoveNext() { return t.active && !t.completed; }
			public void Reset() { }
		}

		internal void EnsureStarted()
		{
			if (started) return;
			started = true;
			delayDone = true;
			Startup();
			DOTween.Fire(onStart);
		}

		// Advances by dt; true when the last loop has ended.
		internal bool Advance(float dt)
		{
			if (!delayDone)
			{
				delayLeft -= dt;
				if (delayLeft > 0f) return false;
				dt = -delayLeft;
				delayDone = true;
			}
			EnsureStarted();
			elapsed += dt;
			bool done = Render(elapsed);
			DOTween.Fire(onUpdate);
			return done;
		}

		internal void Finish()
		{
			if (completed) return;
			completed = true;
			DOTween.Fire(onComplete);
			if (autoKill && owner == null) { active = false; DOTween.Fire(onKill); }
		}

		// Shows the tween at pos seconds after its delay.
		internal bool Render(float pos)
		{
			int loop;
			float t;
			bool done = false;
			if (duration <= 0f) { loop = loops == -1 ? 0 : Math.Max(loops, 1) - 1; t = 1f; done = loops != -1; }
			else if (loops != -1 && pos >= duration * Math.Max(loops, 1)) { loop = Math.Max(loops, 1) - 1; t = 1f; done = true; }
			else { loop = (int)(pos / duration); t = (pos - loop * duration) / duration; }
			if (loop > lastLoop) { ApplyLoop(lastLoop, 1f); lastLoop = loop; NewLoop(); }
			else if (loop < lastLoop) { lastLoop = loop; NewLoop(); }
			ApplyLoop(loop, t);
			return done;
		}
		void ApplyLoop(int loop, float t)
		{
			if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
			Apply(Easing.Evaluate(ease, t), loopType == LoopType.Incremental ? loop : 0);
		}

		internal virtual void NewLoop() { }
		internal abstract void Startup();
		internal abstract void Apply(float eased, int increment);
	}

	public abstract class Tweener : Tween { }

	internal sealed class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		readonly Func<T, T, T> adjustEnd;
		internal T startValue, endValue;

		internal TweenerCore(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> adjustEnd = null)
		{
			this.target = target;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
			this.adjustEnd = adjustEnd;
		}
		internal override void Startup()
		{
			startValue = getter();
			if (adjustEnd != null) endValue = adjustEnd(startValue, endValue);
		}
		internal override void Apply(float eased, int increment)
		{
			if (target is UnityEngine.Object o && o == null) return;
			setter(lerp(startValue, endValue, eased + increment));
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Item { public float at; public Tween tween; public TweenCallback callback; }
		readonly List<Item> items = new List<Item>();
		float lastAppendAt, lastPos = -1f;

		internal Sequence() { ease = Ease.Linear; }

		public Sequence Append(Tween t) { lastAppendAt = duration; return Insert(duration, t); }
		public Sequence Join(Tween t) { return Insert(lastAppendAt, t); }
		public Sequence Prepend(Tween t)
		{
			float d = t.FullDuration;
			foreach (Item i in items) i.at += d;
			duration += d;
			items.Insert(0, new Item { at = 0f, tween = Adopt(t) });
			return this;
		}
		public Sequence Insert(float atPosition, Tween t)
		{
			items.Add(new Item { at = atPosition, tween = Adopt(t) });
			duration = Math.Max(duration, atPosition + t.FullDuration);
			return this;
		}
		public Sequence AppendInterval(float interval) { lastAppendAt = duration; duration += interval; return this; }
		public Sequence PrependInterval(float interval) { foreach (Item i in items) i.at += interval; duration += interval; return this; }
		public Sequence AppendCallback(TweenCallback callback) { items.Add(new Item { at = duration, callback = callback }); return this; }
		public Sequence InsertCallback(float atPosition, TweenCallback callback) { items.Add(new Item { at = atPosition, callback = callback }); duration = Math.Max(duration, atPosition); return this; }

		Tween Adopt(Tween t)
		{
			t.owner = this;
			return t;
		}

		internal override void Startup() { }
		internal override void NewLoop()
		{
			lastPos = -1f;
			for (int i = items.Count - 1; i >= 0; i--)
			{
				Tween t = items[i].tween;
				if (t == null || !t.started) continue;
				t.completed = false;
				t.lastLoop = 0;
				t.Render(0f);
			}
		}
		internal override void Apply(float eased, int increment)
		{
			float pos = eased * duration;
			foreach (Item i in items)
			{
				float lp = pos - i.at;
				if (i.callback != null)
				{
					if (i.at <= pos && i.at > lastPos) DOTween.Fire(i.callback);
					continue;
				}
				Tween t = i.tween;
				if (!t.active) continue;
				if (lp < t.delay) { if (t.started) t.Render(0f); continue; }
				t.EnsureStarted();
				if (t.Render(Math.Min(lp - t.delay, t.duration * Math.Max(t.loops, 1)))) t.Finish();
			}
			lastPos = Math.Max(lastPos, pos);
		}
	}

	internal static class Easing
	{
		const float Back = 1.70158f;
		public static float Evaluate(Ease e, float t)
		{
			const float PI = (float)Math.PI;
			switch (e)
			{
				case Ease.InSine: return 1f - (float)Math.Cos(t * PI / 2f);
				case Ease.OutSine: return (float)Math.Sin(t * PI / 2f);
				case Ease.InOutSine: return -((float)Math.Cos(PI * t) - 1f) / 2f;
				case Ease.InQuad: return t * t;
				case Ease.Unset:
				case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return 1f - Pow(1f - t, 3);
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Pow(-2f * t + 2f, 3) / 2f;
				case Ease.InQuart: return Pow(t, 4);
				case Ease.OutQuart: return 1f - Pow(1f - t, 4);
				case Ease.InOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - Pow(-2f * t + 2f, 4) / 2f;
				case Ease.InQuint: return Pow(t, 5);
				case Ease.OutQuint: return 1f - Pow(1f - t, 5);
				case Ease.InOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f - Pow(-2f * t + 2f, 5) / 2f;
				case Ease.InExpo: return t <= 0f ? 0f : Pow(2f, 10f * t - 10f);
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - Pow(2f, -10f * t);
				case Ease.InOutExpo: return t <= 0f ? 0f : t >= 1f ? 1f : t < 0.5f ? Pow(2f, 20f * t - 10f) / 2f : (2f - Pow(2f, -20f * t + 10f)) / 2f;
				case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
				case Ease.OutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
				case Ease.InOutCirc: return t < 0.5f ? (1f - (float)Math.Sqrt(1f - 4f * t * t)) / 2f : ((float)Math.Sqrt(1f - Pow(-2f * t + 2f, 2)) + 1f) / 2f;
				case Ease.InBack: return (Back + 1f) * t * t * t - Back * t * t;
				case Ease.OutBack: return 1f + (Back + 1f) * Pow(t - 1f, 3) + Back * Pow(t - 1f, 2);
				case Ease.InOutBack:
					{
						const float c = Back * 1.525f;
						return t < 0.5f ? Pow(2f * t, 2) * ((c + 1f) * 2f * t - c) / 2f : (Pow(2f * t - 2f, 2) * ((c + 1f) * (t * 2f - 2f) + c) + 2f) / 2f;
					}
				case Ease.InElastic: return t <= 0f ? 0f : t >= 1f ? 1f : -Pow(2f, 10f * t - 10f) * (float)Math.Sin((t * 10f - 10.75f) * (2f * PI / 3f));
				case Ease.OutElastic: return t <= 0f ? 0f : t >= 1f ? 1f : Pow(2f, -10f * t) * (float)Math.Sin((t * 10f - 0.75f) * (2f * PI / 3f)) + 1f;
				case Ease.InOutElastic:
					return t <= 0f ? 0f : t >= 1f ? 1f : t < 0.5f
						? -(Pow(2f, 20f * t - 10f) * (float)Math.Sin((20f * t - 11.125f) * (2f * PI / 4.5f))) / 2f
						: Pow(2f, -20f * t + 10f) * (float)Math.Sin((20f * t - 11.125f) * (2f * PI / 4.5f)) / 2f + 1f;
				case Ease.InBounce: return 1f - OutBounce(1f - t);
				case Ease.OutBounce: return OutBounce(t);
				case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
				default: return t;
			}
		}
		static float Pow(float a, float b) { return (float)Math.Pow(a, b); }
		static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}
	}

	// Moves every live tween once a frame, from the hidden "[DOTween]" object's Update.
	public sealed class DOTweenComponent : MonoBehaviour
	{
		void Update() { DOTween.UpdateAll(); }
	}

	public static class DOTween
	{
		static readonly List<Tween> s_tweens = new List<Tween>();
		static DOTweenComponent s_runner;
		public static Ease defaultEaseType = Ease.OutQuad;

		internal static T Add<T>(T t) where T : Tween
		{
			if (s_runner == null)
			{
				// None yet, or the engine was reset: the old tweens went with the old scene.
				s_tweens.Clear();
				var go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_runner = go.AddComponent<DOTweenComponent>();
			}
			if (!(t is Sequence)) t.ease = defaultEaseType;
			s_tweens.Add(t);
			return t;
		}

		internal static void Fire(TweenCallback cb)
		{
			if (cb == null) return;
			try { cb(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void UpdateAll()
		{
			foreach (Tween t in s_tweens.ToArray())
			{
				if (!t.active || t.owner != null || t.completed || !t.playing) continue;
				if (t.target is UnityEngine.Object o && o == null) { t.active = false; continue; }
				try
				{
					if (t.Advance(t.independent ? Time.unscaledDeltaTime : Time.deltaTime)) t.Finish();
				}
				catch (Exception e) { Debug.LogException(e); t.active = false; }
			}
			s_tweens.RemoveAll(t => !t.active || t.owner != null);
		}

		public static Sequence Sequence() { return Add(new Sequence()); }
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return Add(new TweenerCore<float>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t));
		}
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in s_tweens.ToArray())
				if (t.active && t.owner == null && ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
			return n;
		}
		public static int KillAll(bool complete = false)
		{
			int n = 0;
			foreach (Tween t in s_tweens.ToArray()) if (t.active && t.owner == null) { t.Kill(complete); n++; }
			return n;
		}
		public static int Complete(object targetOrId)
		{
			int n = 0;
			foreach (Tween t in s_tweens.ToArray())
				if (t.active && t.owner == null && ReferenceEquals(t.target, targetOrId)) { t.Complete(); n++; }
			return n;
		}
		public static bool IsTweening(object targetOrId)
		{
			foreach (Tween t in s_tweens) if (t.active && !t.completed && t.owner == null && ReferenceEquals(t.target, targetOrId)) return true;
			return false;
		}
	}
}
