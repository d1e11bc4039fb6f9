// Replacement for DOTween, which no registry serves: written from its callers in src/. Tweens run on
// the engine's frames, advanced by a hidden GameObject's Update.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, InOutQuad }

	public static class DOTween
	{
		class Runner : MonoBehaviour
		{
			public List<Tween> running = new List<Tween> ();

			void Update ()
			{
				foreach (var t in running.ToList ()) {
					t.Step (Time.deltaTime);
					if (t.done) running.Remove (t);
				}
			}
		}

		static Runner runner;

		// The runner is made again once the scene it stood in is gone.
		internal static List<Tween> Running {
			get {
				if (runner == null || !Host.objects.Contains (runner.gameObject))
					runner = new GameObject ("[DOTween]").AddComponent<Runner> ();
				return runner.running;
			}
		}

		public static Tweener To (Action<float> setter, float startValue, float endValue, float duration) =>
			new Tweener (duration, k => setter (startValue + (endValue - startValue) * k));

		public static Sequence Sequence () => new Sequence ();

		// Takes the running tweens with this id to their end, with their callbacks.
		public static void Complete (object id)
		{
			foreach (var t in Running.Where (t => Equals (t.id, id)).ToList ()) {
				while (!t.done) t.Step (float.MaxValue);
				Running.Remove (t);
			}
		}

		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration)
		{
			var start = Vector3.one;
			return new Tweener (duration, k => target.localScale = start * (1f - k) + endValue * k, () => start = target.localScale);
		}

		public static T SetEase<T> (this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetId<T> (this T t, object id) where T : Tween { t.id = id; return t; }
		public static T OnUpdate<T> (this T t, Action action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnComplete<T> (this T t, Action action) where T : Tween { t.onComplete = action; return t; }
		// Tweens play as soon as they are made.
		public static T Play<T> (this T t) where T : Tween => t;
	}

	public abstract class Tween
	{
		internal object id;
		internal Ease ease;
		internal Action onUpdate, onComplete;
		internal bool done;

		protected Tween ()
		{
			DOTween.Running.Add (this);
		}

		internal abstract void Step (float dt);

		protected void Updated ()
		{
			onUpdate?.Invoke ();
			if (done) onComplete?.Invoke ();
		}
	}

	public class Tweener : Tween
	{
		float duration, elapsed = -1f;
		Action<float> apply;
		Action begin;

		internal Tweener (float duration, Action<float> apply, Action begin = null)
		{
			this.duration = duration;
			this.apply = apply;
			this.begin = begin;
		}

		internal override void Step (float dt)
		{
			if (elapsed < 0f) {
				elapsed = 0f;
				begin?.Invoke ();
			}
			elapsed = Math.Min (elapsed + dt, duration);
			done = elapsed >= duration - 1e-5f;
			float k = done ? 1f : elapsed / duration;
			apply (ease == Ease.InOutQuad ? (k < 0.5f ? 2f * k * k : 1f - 2f * (1f - k) * (1f - k)) : k);
			Updated ();
		}
	}

	// Runs its tweens one after another.
	public class Sequence : Tween
	{
		List<Tween> tweens = new List<Tween> ();

		public Sequence Append (Tween t)
		{
			DOTween.Running.Remove (t);
			tweens.Add (t);
			return this;
		}

		internal override void Step (float dt)
		{
			tweens.FirstOrDefault (t => !t.done)?.Step (dt);
			done = tweens.All (t => t.done);
			Updated ();
		}
	}
}
