// Stand-in for UnityEngine.Events.UnityEvent.
namespace UnityEngine.Events;

public class UnityEvent
{
    readonly List<UnityAction> m_listeners = new List<UnityAction>();

    public void AddListener(UnityAction call) => m_listeners.Add(call);

    public void RemoveListener(UnityAction call) => m_listeners.Remove(call);

    public void Invoke()
    {
        foreach (var call in m_listeners.ToList())
            call();
    }
}
