// Stands in for UnityEngine.Random (game-wide random numbers). Tests may call Reseed(seed) for repeatable runs.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void Reseed(int seed) { rng = new System.Random(seed); }
        // Max-exclusive; an empty range returns min.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }
}
