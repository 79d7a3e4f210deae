/// <summary>
/// The two kinds of shop item, balls and maps.
/// </summary>
public enum ItemType
{
    BALL,
    MAP
}
