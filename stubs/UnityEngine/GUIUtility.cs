// Stand-in for UnityEngine.GUIUtility: the clipboard is kept here.
namespace UnityEngine;

public static class GUIUtility
{
    public static string systemCopyBuffer;
}
