/// <summary>
/// Indexes into AudioManager.clip. Clip 0 is the start sound and clip 5 the shops' sound.
/// </summary>
public static class AudioState
{
    public const int CLICK = 1;
    public const int PLAYER = 2;
    public const int SCORE = 3;
    public const int DOWN = 4;
    public const int GAMEOVER = 6;
}
