// Stand-in for the object pool asset: Spawn reuses a recycled copy of the prefab before it makes a new
// one, and Recycle deactivates a spawned object and keeps it for the next Spawn.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
    static readonly Dictionary<GameObject, List<GameObject>> s_pooled = new Dictionary<GameObject, List<GameObject>>();
    static readonly Dictionary<GameObject, GameObject> s_spawned = new Dictionary<GameObject, GameObject>();

    public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Component
    {
        for (int i = 0; i < initialPoolSize; i++)
        {
            var obj = Object.Instantiate(prefab.gameObject);
            s_spawned[obj] = prefab.gameObject;
            Recycle(obj);
        }
    }

    public static T Spawn<T>(this T prefab, Transform parent) where T : Component
    {
        return Spawn(prefab, parent, prefab.transform.localPosition);
    }

    public static T Spawn<T>(this T prefab, Transform parent, Vector3 position) where T : Component
    {
        var pool = Pool(prefab.gameObject);
        GameObject obj;
        if (pool.Count > 0)
        {
            obj = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
        }
        else
        {
            obj = Object.Instantiate(prefab.gameObject);
            s_spawned[obj] = prefab.gameObject;
        }
        obj.transform.SetParent(parent);
        obj.transform.localPosition = position;
        obj.SetActive(true);
        return obj.GetComponent<T>();
    }

    public static void Recycle<T>(this T obj) where T : Component
    {
        Recycle(obj.gameObject);
    }

    public static void Recycle(GameObject obj)
    {
        if (!s_spawned.TryGetValue(obj, out var prefab))
        {
            Object.Destroy(obj);
            return;
        }
        obj.SetActive(false);
        Pool(prefab).Add(obj);
    }

    static List<GameObject> Pool(GameObject prefab)
    {
        if (!s_pooled.TryGetValue(prefab, out var pool))
            s_pooled[prefab] = pool = new List<GameObject>();
        return pool;
    }
}
