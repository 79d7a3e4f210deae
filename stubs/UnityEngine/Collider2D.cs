// Stand-in for UnityEngine.Collider2D.
namespace UnityEngine;

public class Collider2D : Component
{
    public bool isTrigger;
    public Vector2 offset;

    internal virtual Vector2 halfSize => Vector2.zero;

    internal Vector2 center => (Vector2)transform.position + offset;
}
