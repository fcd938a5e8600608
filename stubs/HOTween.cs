// Stand-in for the HOTween tweening plug-in (Holoville): a small working tweener. A tween adds its
// value to a Vector3 property of its target (the relative tweens that the project makes), linearly
// over its duration, frame by frame, driven by the updater that Init makes. OnComplete comes in a
// later frame, never inside To.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public class TweenEvent
	{
		public object[] parms;
	}

	public class TweenParms
	{
		internal string __prop;
		internal Vector3 __value;
		internal Action __onComplete;
		internal Action<TweenEvent> __onCompleteWParms;
		internal object[] __parms;

		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			this.__prop = p_propName;
			this.__value = (Vector3)p_endVal;
			return this;
		}

		public TweenParms OnComplete(Action p_function)
		{
			this.__onComplete = p_function;
			return this;
		}

		public TweenParms OnComplete(Action<TweenEvent> p_function, params object[] p_funcParms)
		{
			this.__onCompleteWParms = p_function;
			this.__parms = p_funcParms;
			return this;
		}
	}

	public class HOTween
	{
		private static TweenUpdater __updater;

		/// <summary>
		/// Makes the updater once; again only if the scene lost it.
		/// </summary>
		public static void Init(bool p_permanentInstance, bool p_renameInstanceToCountTweens, bool p_allowOverwriteManager)
		{
			if(__updater != null && GameObject.__scene.Contains(__updater.gameObject)) return;
			__updater = new GameObject("HOTween").AddComponent<TweenUpdater>();
		}

		public static void To(object p_target, float p_duration, TweenParms p_parms)
		{
			Tweener tween = new Tweener();
			tween.target = p_target;
			tween.duration = p_duration;
			tween.parms = p_parms;
			tween.frame = Time.frameCount;
			__updater.tweens.Add(tween);
		}
	}

	internal class Tweener
	{
		internal object target;
		internal float duration;
		internal float elapsed;
		internal int frame;
		internal TweenParms parms;
	}

	internal class TweenUpdater : MonoBehaviour
	{
		internal List<Tweener> tweens = new List<Tweener>();

		void Update()
		{
			foreach(Tweener tween in this.tweens.ToArray())
			{
				if(tween.frame == Time.frameCount) continue;
				float end = Math.Min(tween.elapsed + Time.deltaTime, tween.duration);
				PropertyInfo prop = tween.target.GetType().GetProperty(tween.parms.__prop);
				Vector3 value = (Vector3)prop.GetValue(tween.target, null);
				prop.SetValue(tween.target, value + tween.parms.__value * ((end - tween.elapsed) / tween.duration), null);
				tween.elapsed = end;
				if(end < tween.duration) continue;
				this.tweens.Remove(tween);
				if(tween.parms.__onComplete != null) tween.parms.__onComplete();
				if(tween.parms.__onCompleteWParms != null)
				{
					TweenEvent data = new TweenEvent();
					data.parms = tween.parms.__parms;
					tween.parms.__onCompleteWParms(data);
				}
			}
		}
	}
}
