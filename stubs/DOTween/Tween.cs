// Stand-in for DOTween (DG.Tweening): tweens, sequences and the runner that moves them each frame.
// Written from the game's calls, not from DOTween's source.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	internal delegate T DOGetter<out T>();
	internal delegate void DOSetter<in T>(T value);

	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast }
	// DOTween's numbers: Easing counts the power curves from InQuad.
	public enum Ease { Linear = 1, InQuad = 5, OutQuad = 6, InCubic = 8 }

	public abstract class Tween
	{
		internal object target;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool independent;
		internal TweenCallback onComplete;
		internal Sequence owner;
		internal bool active = true, started, completed;
		internal float elapsed;
		internal int lastLoop;

		internal float FullDuration { get { return duration * Math.Max(loops, 1); } }

		public void Kill(bool complete = false)
		{
			if (!active) return;
			if (complete) Complete();
			active = false;
		}
		public void Complete()
		{
			if (!active || completed || loops == -1) return;
			EnsureStarted();
			Render(duration * loops);
			Finish();
		}
		internal void EnsureStarted()
		{
			if (started) return;
			started = true;
			Startup();
		}

		// Advances by dt; true when the last loop has ended.
		internal bool Advance(float dt)
		{
			EnsureStarted();
			elapsed += dt;
			return Render(elapsed);
		}

		internal void Finish()
		{
			if (completed) return;
			completed = true;
			DOTween.Fire(onComplete);
			if (owner == null) active = false;
		}

		// Shows the tween at pos seconds after its start.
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
			Apply(Easing.Evaluate(ease, t));
		}

		internal virtual void NewLoop() { }
		internal abstract void Startup();
		internal abstract void Apply(float eased);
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
		internal override void Apply(float eased)
		{
			if (target is UnityEngine.Object o && o == null) return;
			setter(lerp(startValue, endValue, eased));
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Item { public float at; public Tween tween; }
		readonly List<Item> items = new List<Item>();
		float lastAppendAt;

		internal Sequence() { ease = Ease.Linear; }

		public Sequence Append(Tween t) { lastAppendAt = duration; return Insert(duration, t); }
		/// <summary>
		/// Join here starts the tween where the last Append started and ignores any later Insert;
		/// in DOTween, Join uses the start time of the last tween added, by Insert as well.
		/// </summary>
		public Sequence Join(Tween t) { return Insert(lastAppendAt, t); }
		public Sequence Insert(float atPosition, Tween t)
		{
			t.owner = this;
			items.Add(new Item { at = atPosition, tween = t });
			duration = Math.Max(duration, atPosition + t.FullDuration);
			return this;
		}

		internal override void Startup() { }
		internal override void NewLoop()
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				Tween t = items[i].tween;
				if (!t.started) continue;
				t.completed = false;
				t.lastLoop = 0;
				t.Render(0f);
			}
		}
		internal override void Apply(float eased)
		{
			float pos = eased * duration;
			foreach (Item item in items)
			{
				float lp = pos - item.at;
				Tween t = item.tween;
				if (!t.active) continue;
				if (lp < 0f) { if (t.started) t.Render(0f); continue; }
				t.EnsureStarted();
				if (t.Render(Math.Min(lp, t.duration * Math.Max(t.loops, 1)))) t.Finish();
			}
		}
	}

	internal static class Easing
	{
		// The power curves (Quad 2, Cubic 3); Linear runs linear.
		public static float Evaluate(Ease e, float t)
		{
			int n = (int)e - (int)Ease.InQuad;
			if (n < 0 || n >= 12) return t;
			float p = 2 + n / 3;
			switch (n % 3)
			{
				case 0: return (float)Math.Pow(t, p);
				case 1: return 1f - (float)Math.Pow(1f - t, p);
				default: return t < 0.5f ? (float)Math.Pow(2f * t, p) / 2f : 1f - (float)Math.Pow(2f - 2f * t, p) / 2f;
			}
		}
	}

	// Moves every live tween once a frame, from the hidden "[DOTween]" object's Update.
	internal sealed class DOTweenComponent : MonoBehaviour
	{
		void Update() { DOTween.UpdateAll(); }
	}

	public static class DOTween
	{
		static readonly List<Tween> s_tweens = new List<Tween>();
		static DOTweenComponent s_runner;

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
				if (!t.active || t.owner != null || t.completed) continue;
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
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in s_tweens.ToArray())
				if (t.active && t.owner == null && ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
			return n;
		}
	}
}
