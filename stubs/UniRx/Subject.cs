// Stand-in for UniRx.Subject, handing on to System.Reactive's.
namespace UniRx;

public class Subject<T> : IObserver<T>, IObservable<T>
{
    readonly System.Reactive.Subjects.Subject<T> m_subject = new System.Reactive.Subjects.Subject<T>();

    public void OnNext(T value) => m_subject.OnNext(value);

    public void OnError(Exception error) => m_subject.OnError(error);

    public void OnCompleted() => m_subject.OnCompleted();

    public IDisposable Subscribe(IObserver<T> observer) => m_subject.Subscribe(observer);
}
