// Stand-in for UnityEngine.Component: a part of a GameObject.
namespace UnityEngine;

public class Component : Object
{
    internal bool m_awoken, m_started;

    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public bool CompareTag(string tag) => gameObject.CompareTag(tag);

    public T[] GetComponentsInChildren<T>()
    {
        return Engine.Subtree(gameObject).SelectMany(go => go.components.OfType<T>()).ToArray();
    }
}
