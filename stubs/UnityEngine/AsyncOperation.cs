// Stand-in for UnityEngine.AsyncOperation: at the end of each frame the engine waits for the operations in
// flight, as a fast loopback network would, and calls completed on the main thread.
namespace UnityEngine;

public class AsyncOperation
{
    static readonly List<(AsyncOperation, Task)> s_pending = new List<(AsyncOperation, Task)>();

    public event Action<AsyncOperation> completed;

    internal AsyncOperation(Task work) => s_pending.Add((this, work));

    internal static void CompleteAll()
    {
        var done = s_pending.ToList();
        s_pending.Clear();
        Task.WaitAll(done.Select(p => p.Item2).ToArray());
        foreach (var (operation, _) in done)
            Engine.Guard(() => operation.completed?.Invoke(operation));
    }
}
