// Stand-in for Unity's AnimationCurve: keys sorted by time, evaluated by linear interpolation, clamped at both ends.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public AnimationCurve() { }

		public Keyframe[] keys
		{
			get { return m_Keys.ToArray(); }
			set
			{
				m_Keys = new List<Keyframe>(value ?? new Keyframe[0]);
				m_Keys.Sort((a, b) => a.time.CompareTo(b.time));
			}
		}
		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
		public int AddKey(Keyframe key)
		{
			for (int i = 0; i < m_Keys.Count; i++)
			{
				if (m_Keys[i].time == key.time) return -1;
				if (m_Keys[i].time > key.time)
				{
					m_Keys.Insert(i, key);
					return i;
				}
			}
			m_Keys.Add(key);
			return m_Keys.Count - 1;
		}
		public void RemoveKey(int index) { m_Keys.RemoveAt(index); }

		/// <summary>
		/// Keyframe tangents play no part here: keys are joined by straight lines, unlike Unity,
		/// which interpolates with cubic Hermite curves shaped by the tangents.
		/// </summary>
		public float Evaluate(float time)
		{
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			if (time <= m_Keys[0].time) return m_Keys[0].value;
			if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
			for (int i = 1; i < n; i++)
			{
				Keyframe b = m_Keys[i];
				if (time <= b.time)
				{
					Keyframe a = m_Keys[i - 1];
					float span = b.time - a.time;
					if (span <= 0f) return b.value;
					return a.value + (b.value - a.value) * ((time - a.time) / span);
				}
			}
			return m_Keys[n - 1].value;
		}
	}
}
