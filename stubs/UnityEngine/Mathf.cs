// Stand-in for UnityEngine.Mathf.
namespace UnityEngine;

public static class Mathf
{
    public const float Rad2Deg = 57.29578f;

    public static float Clamp01(float t) => Math.Clamp(t, 0, 1);

    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}
