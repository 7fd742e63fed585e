// Plain stand-in for the Unity engine (UnityEngine): Random over System.Random. Nothing is rendered.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        // Max is exclusive, as in Unity.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? _random.Next(minInclusive, maxExclusive) : minInclusive;
    }
}
