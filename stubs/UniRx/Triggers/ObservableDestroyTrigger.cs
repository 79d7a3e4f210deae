// Stand-in for UniRx's ObservableDestroyTrigger: tells its subscribers when its object is destroyed.
using UnityEngine;

namespace UniRx.Triggers;

public class ObservableDestroyTrigger : MonoBehaviour
{
    Subject<Unit> m_onDestroy;

    public IObservable<Unit> OnDestroyAsObservable() => m_onDestroy ??= new Subject<Unit>();

    void OnDestroy()
    {
        m_onDestroy?.OnNext(Unit.Default);
        m_onDestroy?.OnCompleted();
    }
}
