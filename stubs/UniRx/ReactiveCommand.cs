// Stand-in for UniRx.ReactiveCommand: Execute sends its value to the subscribers.
namespace UniRx;

public class ReactiveCommand<T> : IObservable<T>
{
    readonly Subject<T> m_trigger = new Subject<T>();

    public void Execute(T parameter) => m_trigger.OnNext(parameter);

    public IDisposable Subscribe(IObserver<T> observer) => m_trigger.Subscribe(observer);
}

public class ReactiveCommand : ReactiveCommand<Unit>
{
    public void Execute() => Execute(Unit.Default);
}
