// Stand-in for AnimationCurve and Keyframe (UnityEngine): Hermite curves through keys, clamped outside them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
			inTangent = 0f;
			outTangent = 0f;
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] Keyframe[] m_keys = new Keyframe[0];

		public AnimationCurve() { }

		public AnimationCurve(params Keyframe[] keys)
		{
			var list = new List<Keyframe>(keys ?? new Keyframe[0]);
			list.Sort((a, b) => a.time.CompareTo(b.time));
			m_keys = list.ToArray();
		}

		// Straight line (tangents = slope).
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float t = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, t), new Keyframe(timeEnd, valueEnd, t, 0f));
		}

		// Flat tangents at both ends.
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		/// <summary>
		/// Before the first key and after the last, this stub always returns the end key's value.
		/// Unity follows the curve's preWrapMode and postWrapMode there, and this stub has neither.
		/// </summary>
		public float Evaluate(float time)
		{
			var k = m_keys;
			if (k.Length == 0) {
				return 0f;
			}
			if (time <= k[0].time) {
				return k[0].value;
			}
			if (time >= k[k.Length - 1].time) {
				return k[k.Length - 1].value;
			}
			int i = 1;
			while (k[i].time < time) {
				i++;
			}
			var a = k[i - 1];
			var b = k[i];
			float dt = b.time - a.time;
			if (dt <= 0f) {
				return b.value;
			}
			float s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
		}
	}
}
