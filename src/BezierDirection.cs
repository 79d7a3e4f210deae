/// <summary>
/// UP to RIGHT are 1 to 4, the values that BezierEffectScript.Init draws at random.
/// </summary>
public enum BezierDirection
{
    RANDOM,
    UP,
    DOWN,
    LEFT,
    RIGHT,
    CUSTOM
}
