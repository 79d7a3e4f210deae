// Builds scene objects as Unity's loader would fill them: each object named after the field that holds
// it, private [SerializeField] fields included.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SceneBuilder
{
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // With false the local position stays at zero under the parent; a null parent leaves the
        // object at the root.
        go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        // The object is always active; use Go with false for a hidden one.
        return Go(name, parent).AddComponent<T>();
    }

    public static void Set(object owner, string field, object value)
    {
        // Looks on the owner's runtime type, public or private; a name matching no field gives
        // null and throws, and private fields of base classes are not found.
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
    }

    public static T Field<T>(object owner, string name, Transform parent) where T : Component, new()
    {
        var c = Add<T>(name, parent);
        Set(owner, name, c);
        return c;
    }

    public static Transform Field(object owner, string name, Transform parent, bool active = true)
    {
        var go = Go(name, parent, active);
        // Stores the GameObject, not the transform, so the field must be GameObject-typed; the
        // transform is returned for parenting children.
        Set(owner, name, go);
        return go.transform;
    }

    public static Button Button(string name, Transform parent, UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    public static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    public static SceneLoader Loader(GameObject go, string scene)
    {
        var loader = go.AddComponent<SceneLoader>();
        loader.nextScene = new SceneReference { ScenePath = scene };
        return loader;
    }

    public static T Prefab<T>(T prefab) where T : Component
    {
        Engine.MakePrefab(prefab.gameObject);
        // Returns the component it was given, so calls can be chained.
        return prefab;
    }
}
