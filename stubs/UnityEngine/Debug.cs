// Stand-in for UnityEngine.Debug: logs go to standard output.
namespace UnityEngine;

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
