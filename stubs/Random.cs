// Engine stand-in (UnityEngine.Random): Range over ints excludes the upper bound, as in the engine.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }
}
