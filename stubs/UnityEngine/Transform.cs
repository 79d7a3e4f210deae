// Stand-in for UnityEngine.Transform: a hierarchy with local position, z-first euler angles and scale.
// World values add the parents' positions and angles; parents' rotation and scale are not applied.
namespace UnityEngine;

public class Transform : Component
{
    internal readonly List<Transform> m_children = new List<Transform>();
    public Vector3 localPosition;
    public Vector3 localEulerAngles;
    public Vector3 localScale = Vector3.one;

    public Transform parent { get; private set; }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + localPosition;
        set => localPosition = parent == null ? value : value - parent.position;
    }

    public Vector3 eulerAngles
    {
        get => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;
        set => localEulerAngles = parent == null ? value : value - parent.eulerAngles;
    }

    public int childCount => m_children.Count;

    public void Rotate(Vector3 eulers) => localEulerAngles += eulers;

    public Transform GetChild(int index) => m_children[index];

    public void SetParent(Transform p) => SetParent(p, true);

    public void SetParent(Transform p, bool worldPositionStays)
    {
        var world = position;
        parent?.m_children.Remove(this);
        parent = p;
        p?.m_children.Add(this);
        if (worldPositionStays)
            position = world;
    }
}
