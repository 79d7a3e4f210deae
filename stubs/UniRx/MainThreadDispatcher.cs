// Stand-in for UniRx's MainThreadDispatcher: Initialize makes its object, kept across scenes. Scripts and
// web callbacks already run on the one frame thread here, so nothing is queued through it.
using UnityEngine;

namespace UniRx;

public class MainThreadDispatcher : MonoBehaviour
{
    static MainThreadDispatcher s_instance;

    public static void Initialize()
    {
        if (s_instance == null)
        {
            s_instance = new GameObject("MainThreadDispatcher").AddComponent<MainThreadDispatcher>();
            DontDestroyOnLoad(s_instance.gameObject);
        }
    }
}
