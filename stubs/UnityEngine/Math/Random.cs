// Stand-in for Unity's Random: seedable random numbers from one generator.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed = Environment.TickCount;
		static System.Random s_Rng = new System.Random(s_Seed);

		public static int seed
		{
			get { return s_Seed; }
			// Reseeds a System.Random, so a given seed gives different numbers here than in Unity,
			// whose generator uses another algorithm.
			set { s_Seed = value; s_Rng = new System.Random(value); }
		}
		public static void InitState(int seed) { Random.seed = seed; }

		public static float value { get { return (float)(s_Rng.Next() / (double)(int.MaxValue - 1)); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max)
		{
			if (min < max) return s_Rng.Next(min, max);
			if (min == max) return min;
			return max + 1 + s_Rng.Next(min - max);
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = s_Rng.NextDouble() * Math.PI * 2.0;
				double r = Math.Sqrt(value);
				return new Vector2((float)(Math.Cos(angle) * r), (float)(Math.Sin(angle) * r));
			}
		}
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do
				{
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				} while (v.sqrMagnitude > 1f);
				return v;
			}
		}
		public static Vector3 onUnitSphere
		{
			get
			{
				Vector3 v;
				do
				{
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				} while (v.sqrMagnitude > 1f || v.sqrMagnitude < 1E-4f);
				return v.normalized;
			}
		}
	}
}
