// Stand-in for UniRx's OnClickAsObservable.
using UnityEngine.Events;
using UnityEngine.UI;

namespace UniRx;

public static class UnityUIComponentExtensions
{
    public static IObservable<Unit> OnClickAsObservable(this Button button)
    {
        return Observable.Create<Unit>(observer =>
        {
            UnityAction handler = () => observer.OnNext(Unit.Default);
            button.onClick.AddListener(handler);
            return System.Reactive.Disposables.Disposable.Create(() => button.onClick.RemoveListener(handler));
        });
    }
}
