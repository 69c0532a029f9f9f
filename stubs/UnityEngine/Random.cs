// Stand-in for Unity's Random: seeded with InitState, so a test can replay a world.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random();

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is left out; an empty range gives min.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : _random.Next(min, max);
        }

        /// <summary>
        /// Both bounds can come out.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)(_random.Next(0x1000001) / (double)0x1000000) * (max - min);
        }
    }
}
