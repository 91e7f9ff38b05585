/*
 * Keeps one shared System.Random behind static calls: the seeded overloads replace it with a new
 * generator built from the given seed, while the unseeded ones create an unseeded generator only
 * if none exists yet.
 */
namespace TORVITRO
{
	using System;

	public static class Random
	{
        private static System.Random random;

        public static int Next(int x)
        {
            // Each call reseeds, so Next(5) twice gives the same value, and a later Next()
            // continues that seeded sequence.
            random = new System.Random(x);
            return random.Next();
        }

        public static int Next()
        {
            if (random == null) random = new System.Random();
            return random.Next();
        }

        public static double NextDouble(int x)
        {
            random = new System.Random(x);
            return random.NextDouble();
        }

        public static double NextDouble()
        {
            if (random == null) random = new System.Random();
            return random.NextDouble();
        }

	}
}
