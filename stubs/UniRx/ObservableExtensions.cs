// Stand-in for UniRx's Subscribe forms, handing on to System.Reactive's.
namespace UniRx;

public static class ObservableExtensions
{
    public static IDisposable Subscribe<T>(this IObservable<T> source) => System.ObservableExtensions.Subscribe(source);

    public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => System.ObservableExtensions.Subscribe(source, onNext);

    public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
    {
        return System.ObservableExtensions.Subscribe(source, onNext, onError);
    }
}
