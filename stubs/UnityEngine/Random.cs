// Stand-in for the engine's Random: seeded by the host, so a run repeats.
namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random generator = new System.Random(1);

        /// <summary>Whole numbers from min up to, not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
    }
}
