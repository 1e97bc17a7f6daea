// Stand-in for DG.Tweening (DOTween, not served by NuGet): the two tweens the scripts call, run on
// the engine's frames.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum ScrambleMode { None }

	public static class ShortcutExtensions
	{
		// Types the text in over the duration.
		public static void DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
		{
			Engine.run(null, tween(duration, t => target.text = endValue.Substring(0, (int)(endValue.Length * t))));
		}

		// Moves the transform to the point over the duration.
		public static void DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = target.position;
			Engine.run(null, tween(duration, t => target.position = from + (endValue - from) * t));
		}

		// Ends on the frame that a WaitForSeconds of the same duration ends on.
		private static IEnumerator tween(float duration, Action<float> apply)
		{
			float end = Time.time + duration;
			while(Time.time < end - 0.0001f)
			{
				apply(1 - (end - Time.time) / duration);
				yield return null;
			}
			apply(1);
		}
	}
}
