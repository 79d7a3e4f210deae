// Stand-in for UnityEngine.SpriteRenderer: nothing is drawn; the host shows the sprite's name.
namespace UnityEngine;

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Color color = Color.white;
    public Vector2 size;
}
