// Stand-in for UnityEngine.Random.
namespace UnityEngine;

public static class Random
{
    static readonly System.Random s_random = new System.Random();

    public static int Range(int min, int max) => s_random.Next(min, max);

    public static float Range(float min, float max) => min + (float)s_random.NextDouble() * (max - min);
}
