// Stand-in for Unity's Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random Source = new System.Random();

        // An int from min up to, not including, max.
        public static int Range(int min, int max) => Source.Next(min, max);
    }
}
