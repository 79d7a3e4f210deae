// Stand-in for UniRx.Disposable, handing on to System.Reactive's.
namespace UniRx;

public static class Disposable
{
    public static IDisposable Empty => System.Reactive.Disposables.Disposable.Empty;
}
