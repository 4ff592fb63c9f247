// Working replacement for HOTween (Holoville.HOTween): not HOTween. Tweens a float, Vector3 or Color property or field
// on the stand-in's frames, from a coroutine of a hidden GameObject; only the members that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// Only three of HOTween's ease types; the real EaseType has many more, such as the sine, cubic
	/// and elastic families.
	/// </summary>
	public enum EaseType
	{
		Linear,
		EaseInQuad,
		EaseOutQuad
	}

	public class TweenParms
	{
		internal string property;
		internal object endValue;
		internal EaseType easeType;
		internal Action onComplete;

		public TweenParms Prop (string propertyName, object endValue)
		{
			property = propertyName;
			this.endValue = endValue;
			return this;
		}

		public TweenParms Ease (EaseType easeType)
		{
			this.easeType = easeType;
			return this;
		}

		public TweenParms OnComplete (Action onComplete)
		{
			this.onComplete = onComplete;
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal float duration;
		internal TweenParms parms;
		internal bool inSequence;

		internal IEnumerator Run (float delay, bool fromSequence)
		{
			yield return new WaitForSeconds (delay);
			if (inSequence != fromSequence) {
				yield break;
			}
			PropertyInfo property = target.GetType ().GetProperty (parms.property);
			FieldInfo field = target.GetType ().GetField (parms.property);
			object from = property != null ? property.GetValue (target) : field.GetValue (target);
			float start = Time.time;
			float done;
			do {
				done = duration > 0 ? Math.Min (1, (Time.time - start) / duration) : 1;
				float eased = parms.easeType == EaseType.EaseInQuad ? done * done
					: parms.easeType == EaseType.EaseOutQuad ? done * (2 - done) : done;
				object value = Lerp (from, parms.endValue, eased);
				if (property != null) {
					property.SetValue (target, value);
				}
				else {
					field.SetValue (target, value);
				}
				yield return null;
			} while (done < 1);
			if (parms.onComplete != null) {
				parms.onComplete ();
			}
		}

		// Floats, and structs of floats field by field.
		static object Lerp (object from, object to, float t)
		{
			// Only floats, and structs whose public fields are all floats, can be tweened here;
			// HOTween itself also tweens ints, strings and quaternions through its plugins.
			if (from is float) {
				return (float) from + (Convert.ToSingle (to) - (float) from) * t;
			}
			object value = Activator.CreateInstance (from.GetType ());
			foreach (FieldInfo field in from.GetType ().GetFields ()) {
				field.SetValue (value, Lerp (field.GetValue (from), field.GetValue (to), t));
			}
			return value;
		}
	}

	public class Sequence
	{
		private List <IEnumerator> items = new List <IEnumerator> ();

		public void Insert (float time, Tweener tween)
		{
			tween.inSequence = true;
			items.Add (tween.Run (time, true));
		}

		public void InsertCallback (float time, Action callback)
		{
			items.Add (Call (time, callback));
		}

		public void Play ()
		{
			items.ForEach (HOTween.runner.StartCoroutine);
		}

		static IEnumerator Call (float time, Action callback)
		{
			yield return new WaitForSeconds (time);
			callback ();
		}
	}

	public class HOTween : MonoBehaviour {
		internal static HOTween runner = new GameObject ("HOTween").AddComponent <HOTween> ();

		public static Tweener To (object target, float duration, TweenParms parms)
		{
			Tweener tween = new Tweener { target = target, duration = duration, parms = parms };
			runner.StartCoroutine (tween.Run (0, false));
			return tween;
		}
	}
}
