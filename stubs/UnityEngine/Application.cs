// Stand-in for UnityEngine.Application: OpenURL prints the address; Quit tells the host to end.
namespace UnityEngine;

public static class Application
{
    public static event Action quitting;

    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

    public static void Quit() => quitting?.Invoke();
}
