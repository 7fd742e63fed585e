// Plain stand-in for the Unity engine (UnityEngine): Random over System.Random. Nothing is rendered.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static float value => (float)_random.NextDouble();

        // Max is exclusive, as in Unity.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;

        // Both ends inclusive, as in Unity.
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * (float)_random.NextDouble();
    }
}
