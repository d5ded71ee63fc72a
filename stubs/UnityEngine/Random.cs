// Stand-in for Unity's UnityEngine.Random: Range(int, int) excludes max, Range(float, float) includes it,
// value in [0, 1], insideUnitCircle; InitState seeds it for repeatable runs.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        static readonly object gate = new object();

        public static void InitState(int seed) { lock (gate) rng = new System.Random(seed); }
        static double Next() { lock (gate) return rng.NextDouble(); }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            if (minInclusive < maxExclusive) return minInclusive + (int)Math.Floor(Next() * ((long)maxExclusive - minInclusive));
            return maxExclusive + 1 + (int)Math.Floor(Next() * ((long)minInclusive - maxExclusive));
        }
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }
        // In [0, 1], 1 included, like Unity.
        public static float value { get { return (float)Math.Min(1.0, Next() * (1.0 + 1e-7)); } }
        public static Vector2 insideUnitCircle
        {
            get { while (true) { var v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); if (v.sqrMagnitude <= 1f) return v; } }
        }
    }
}
