// Stand-in for the HOTween tweening library: To and From move the named Vector2 property of the target over
// the duration, after the delay, straight or with EaseOutBack, then call OnComplete with its parms. The
// engine stand-in's frame loop drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseOutBack }

	public class TweenEvent
	{
		public object[] parms;
	}

	public class TweenParms
	{
		internal string property;
		internal Vector2 value;
		internal EaseType ease;
		internal float delay;
		internal Action<TweenEvent> onComplete;
		internal object[] parms;

		public TweenParms Prop(string name, object value) { property = name; this.value = (Vector2)value; return this; }
		public TweenParms Ease(EaseType type) { ease = type; return this; }
		public TweenParms Delay(float seconds) { delay = seconds; return this; }
		public TweenParms OnComplete(Action<TweenEvent> callback, params object[] parms) { onComplete = callback; this.parms = parms; return this; }
	}

	public static class HOTween
	{
		class Tween
		{
			public object target;
			public PropertyInfo property;
			public Vector2 from, to;
			public float start, duration;
			public TweenParms parms;
		}

		static List<Tween> tweens = new List<Tween>();

		static HOTween() { Engine.Frame += Step; }

		public static void To(object target, float duration, TweenParms parms) { Add(target, duration, parms, false); }

		// Sets the property to the given value at once and moves it back to where it was.
		public static void From(object target, float duration, TweenParms parms) { Add(target, duration, parms, true); }

		static void Add(object target, float duration, TweenParms parms, bool from)
		{
			PropertyInfo property = target.GetType().GetProperty(parms.property);
			Vector2 now = (Vector2)property.GetValue(target);
			tweens.Add(new Tween { target = target, property = property, from = from ? parms.value : now, to = from ? now : parms.value,
				start = Time.time + parms.delay, duration = duration, parms = parms });
			if (from)
				property.SetValue(target, parms.value);
		}

		static void Step()
		{
			foreach (Tween t in tweens.Where(t => Time.time >= t.start).ToList())
			{
				float k = Math.Min(1f, (Time.time - t.start) / t.duration) - 1f;
				k = t.parms.ease == EaseType.EaseOutBack ? k * k * (2.70158f * k + 1.70158f) + 1f : k + 1f;
				t.property.SetValue(t.target, t.from + (t.to - t.from) * k);
				if (Time.time >= t.start + t.duration)
				{
					tweens.Remove(t);
					t.parms.onComplete?.Invoke(new TweenEvent { parms = t.parms.parms });
				}
			}
		}
	}
}
