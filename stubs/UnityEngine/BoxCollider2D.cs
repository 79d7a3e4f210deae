// Stand-in for UnityEngine.BoxCollider2D: an upright box; the object's rotation and scale are not applied.
namespace UnityEngine;

public class BoxCollider2D : Collider2D
{
    public Vector2 size = new Vector2(1, 1);

    internal override Vector2 halfSize => size / 2;
}
