// Stand-in for UnityEngine.Object: names, Unity's null for destroyed objects, Destroy, DontDestroyOnLoad
// and Instantiate, which copies a GameObject with its children and components.
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine;

public class Object
{
    internal bool m_destroyed;

    public virtual string name { get; set; }

    public static bool operator ==(Object a, Object b)
    {
        bool aNull = a is null || a.m_destroyed, bNull = b is null || b.m_destroyed;
        return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b) => !(a == b);

    public static implicit operator bool(Object o) => o != null;

    public override bool Equals(object o) => base.Equals(o);

    public override int GetHashCode() => base.GetHashCode();

    public static void Destroy(Object o)
    {
        if (o is GameObject go)
        {
            go.transform.SetParent(null, false);
            Engine.Destroy(go);
        }
        else if (o is Component c)
        {
            c.gameObject.components.Remove(c);
            if (c.m_awoken)
                Engine.Send(c, "OnDestroy");
        }
        o.m_destroyed = true;
    }

    public static void DontDestroyOnLoad(Object target)
    {
        (target as GameObject ?? ((Component)target).gameObject).m_keep = true;
    }

    public static T Instantiate<T>(T original) where T : Object
    {
        var map = new Dictionary<Object, Object>();
        var root = original as GameObject ?? ((Component)(object)original).gameObject;
        var copy = Clone(root, null, map);
        copy.name = root.name + "(Clone)";
        foreach (var pair in map)
        {
            if (pair.Key is Component source && source is not Transform)
                CopyFields(source, (Component)pair.Value, map);
        }
        foreach (var go in map.Values.OfType<GameObject>().ToList())
        {
            if (go.activeInHierarchy)
                Engine.Activate(go);
        }
        return (T)map[original];
    }

    static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
    {
        var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
        copy.transform.SetParent(parent, false);
        copy.transform.localPosition = source.transform.localPosition;
        copy.transform.localEulerAngles = source.transform.localEulerAngles;
        copy.transform.localScale = source.transform.localScale;
        map[source] = copy;
        map[source.transform] = copy.transform;
        foreach (var c in source.components.Where(c => c is not Transform))
            map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
        foreach (var child in source.transform.m_children)
            Clone(child.gameObject, copy.transform, map);
        return copy;
    }

    // References inside the copy are re-pointed to the copy; events start with no listeners.
    static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
    {
        for (var t = source.GetType(); t != typeof(Component); t = t.BaseType)
        {
            foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                var value = field.GetValue(source);
                if (value is Object o && map.TryGetValue(o, out var mapped))
                    value = mapped;
                else if (value is UnityEvent)
                    value = new UnityEvent();
                field.SetValue(target, value);
            }
        }
    }
}
