// Stand-in for UnityEngine.GameObject: components, tag and active state; SetActive sends OnEnable and OnDisable.
namespace UnityEngine;

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool m_keep;
    public readonly Transform transform;
    public string tag = "Untagged";

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = Attach(new Transform());
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; internal set; } = true;

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public T AddComponent<T>() where T : Component, new()
    {
        var c = Attach(new T());
        if (!Engine.loading && Engine.objects.Contains(this) && activeInHierarchy)
            Engine.Activate(this);
        return c;
    }

    internal T Attach<T>(T c) where T : Component
    {
        c.gameObject = this;
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public void SetActive(bool value)
    {
        var subtree = Engine.Subtree(this).Where(go => go.activeInHierarchy != value).ToList();
        activeSelf = value;
        if (Engine.loading || !Engine.objects.Contains(this))
            return;
        foreach (var go in subtree.Where(go => go.activeInHierarchy == value))
        {
            if (value)
                Engine.Activate(go);
            else
                Engine.SendAll(go, "OnDisable");
        }
    }
}
