// Stand-in for UnityEngine.MonoBehaviour: the engine calls its messages (Awake, Start, Update, ...) by name.
namespace UnityEngine;

public class MonoBehaviour : Component
{
    public static void print(object message) => Debug.Log(message);
}
