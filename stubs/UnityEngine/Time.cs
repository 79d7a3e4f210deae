// Stand-in for UnityEngine.Time: every frame lasts a fixed 0.02 s of game time, scaled by timeScale.
namespace UnityEngine;

public static class Time
{
    public const float frameTime = 0.02f;
    public static float timeScale = 1;

    public static float deltaTime => frameTime * timeScale;
}
