// Stand-in for UniRx.Observable, handing on to System.Reactive's operators.
using UniRx.Triggers;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx;

public static class Observable
{
    public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) => Rx.Create(subscribe);

    public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, TResult> selector) => Rx.Select(source, selector);

    public static IObservable<TResult> SelectMany<T, TCollection, TResult>(this IObservable<T> source,
        Func<T, IObservable<TCollection>> collectionSelector, Func<T, TCollection, TResult> resultSelector)
    {
        return Rx.SelectMany(source, collectionSelector, resultSelector);
    }

    // Completes the stream when the component's object is destroyed.
    public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, Component target)
    {
        var trigger = target.GetComponent<ObservableDestroyTrigger>() ?? target.gameObject.AddComponent<ObservableDestroyTrigger>();
        return Rx.TakeUntil(source, trigger.OnDestroyAsObservable());
    }
}
