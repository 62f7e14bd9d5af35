// Stands in for HOTween (Holoville.HOTween), the tween library: HOTween.To tweens a target's named
// fields/properties (float, int, Vector3, string) by reflection in scaled game time, with eases,
// relative ends, Delay, OnComplete, and Sequences that play their tweens one after another.
// A hidden DontDestroyOnLoad object (made on demand, remade after Host.Reset) drives every tween.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween.Plugins { }

namespace Holoville.HOTween
{
	/// <summary>
	/// This stub has only these six eases; HOTween also offers sine, expo, circ, elastic, back and
	/// bounce eases, so code using them will not compile against it.
	/// </summary>
	public enum EaseType { Linear, EaseInQuad, EaseOutQuad, EaseInCubic, EaseOutCubic, EaseInOutCubic }

	public enum LoopType { Restart }

	public static class HOTween
	{
		internal static readonly List<Tween> running = new List<Tween>();
		static HOTweenDriver driver;

		static HOTween() { Host.Resetting += () => running.Clear(); }

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener t = new Tweener(target, duration, parms);
			Add(t);
			return t;
		}

		internal static void Add(Tween t)
		{
			if (!driver) {
				GameObject go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<HOTweenDriver>();
			}
			running.Add(t);
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in running.ToArray())
				if (!t.paused && running.Contains(t) && t.Advance(dt) >= 0) running.Remove(t);
		}

		internal static float Ease(EaseType e, float t)
		{
			switch (e) {
			case EaseType.EaseInQuad: return t * t;
			case EaseType.EaseOutQuad: return -t * (t - 2);
			case EaseType.EaseInCubic: return t * t * t;
			case EaseType.EaseOutCubic: t -= 1; return t * t * t + 1;
			case EaseType.EaseInOutCubic: t *= 2; if (t < 1) return 0.5f * t * t * t; t -= 2; return 0.5f * (t * t * t + 2);
			default: return t;
			}
		}
	}

	public class HOTweenDriver : MonoBehaviour
	{
		void Update() { HOTween.Update(Time.deltaTime); }
	}

	public class TweenParms
	{
		internal readonly List<object[]> props = new List<object[]>();
		internal EaseType ease = EaseType.EaseOutQuad;   // HOTween's default ease
		internal float delay;
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string name, object end) { return Prop(name, end, false); }
		public TweenParms Prop(string name, object end, bool isRelative) { props.Add(new object[] { name, end, isRelative }); return this; }
		public TweenParms Ease(EaseType e) { ease = e; return this; }
		public TweenParms Delay(float seconds) { delay = seconds; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { onComplete = callback; return this; }
	}

	public class SequenceParms
	{
		internal int loops = 1;
		public SequenceParms Loops(int n) { loops = n; return this; }
		/// <summary>
		/// The loop type is ignored and every loop restarts; HOTween also supports Yoyo,
		/// YoyoInverse and Incremental loops.
		/// </summary>
		public SequenceParms Loops(int n, LoopType type) { loops = n; return this; }
	}

	public abstract class Tween
	{
		internal bool paused;
		public void Play() { paused = false; }
		public void Pause() { paused = true; }
		public void Kill() { HOTween.running.Remove(this); }
		// Moves time on by dt; returns the time left over once complete, or -1 while still running.
		internal abstract float Advance(float dt);
		internal abstract void Rewind();
	}

	public class Tweener : Tween
	{
		readonly object target;
		readonly float duration;
		readonly TweenParms p;
		readonly MemberInfo[] members;
		object[] from, to;
		float elapsed;
		const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target; this.duration = duration; p = parms;
			members = new MemberInfo[p.props.Count];
			for (int i = 0; i < members.Length; i++) {
				string name = (string)p.props[i][0];
				for (Type ty = target.GetType(); ty != null && members[i] == null; ty = ty.BaseType)
					members[i] = (MemberInfo)ty.GetProperty(name, Declared) ?? ty.GetField(name, Declared);
				if (members[i] == null) throw new MissingMemberException(target.GetType().Name, name);
			}
		}

		object Get(MemberInfo m) { return m is PropertyInfo pi ? pi.GetValue(target) : ((FieldInfo)m).GetValue(target); }
		void Set(MemberInfo m, object v) { if (m is PropertyInfo pi) pi.SetValue(target, v); else ((FieldInfo)m).SetValue(target, v); }

		internal override void Rewind() { elapsed = 0; }

		internal override float Advance(float dt)
		{
			if (target is UnityEngine.Object o && !o) return 0;   // target destroyed: the tween ends
			elapsed += dt;
			if (elapsed < p.delay) return -1;
			if (from == null) {   // start values are read when the tween starts (after its delay)
				from = new object[members.Length]; to = new object[members.Length];
				for (int i = 0; i < members.Length; i++) {
					from[i] = Get(members[i]);
					object end = p.props[i][1];
					if (from[i] is float) end = Convert.ToSingle(end);
					else if (from[i] is int) end = Convert.ToInt32(end);
					to[i] = (bool)p.props[i][2] ? Add(from[i], end) : end;
				}
			}
			float t = duration <= 0 ? 1 : Math.Min(1f, (elapsed - p.delay) / duration);
			float e = HOTween.Ease(p.ease, t);
			for (int i = 0; i < members.Length; i++) Set(members[i], t >= 1 ? to[i] : Lerp(from[i], to[i], e));
			if (t < 1) return -1;
			if (p.onComplete != null) p.onComplete();
			return elapsed - p.delay - Math.Max(duration, 0);
		}

		static object Add(object a, object b)
		{
			if (a is float fa) return fa + (float)b;
			if (a is int ia) return ia + (int)b;
			if (a is Vector3 va) return va + (Vector3)b;
			return (string)a + (string)b;
		}

		/// <summary>
		/// Only float, int, Vector3 and string are handled; any other member type fails its cast to
		/// string here, while HOTween also tweens Color, Vector2, Quaternion, Rect and more.
		/// </summary>
		static object Lerp(object a, object b, float t)
		{
			if (a is float fa) return fa + ((float)b - fa) * t;
			if (a is int ia) return (int)Math.Round(ia + ((int)b - ia) * t);
			if (a is Vector3 va) return va + ((Vector3)b - va) * t;
			string sa = (string)a, sb = (string)b;   // string: the end's characters replace the start's from the left
			int n = Math.Min(sb.Length, (int)Math.Round(sb.Length * t));
			return sb.Substring(0, n) + (sa.Length > n ? sa.Substring(n) : "");
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();
		readonly int loops;
		int index, loopsDone;
		float carry;

		public Sequence() : this(new SequenceParms()) { }

		public Sequence(SequenceParms parms)
		{
			loops = parms.loops;
			paused = true;   // a sequence waits for Play
			HOTween.Add(this);
		}

		public void Append(Tweener tween)
		{
			HOTween.running.Remove(tween);   // the sequence drives it from now on
			items.Add(tween);
		}

		internal override void Rewind() { index = 0; foreach (Tween t in items) t.Rewind(); }

		internal override float Advance(float dt)
		{
			dt += carry; carry = 0;
			while (index < items.Count) {
				float left = items[index].Advance(dt);
				if (left < 0) return -1;
				dt = left; index++;
			}
			if (loops < 0 || ++loopsDone < loops) {   // next loop starts over (Restart); spare time carries to the next frame
				Rewind(); carry = dt;
				return -1;
			}
			return dt;
		}
	}
}
