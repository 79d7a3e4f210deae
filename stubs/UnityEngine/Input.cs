// Stand-in for UnityEngine.Input: the host presses a mouse button at a pixel for one frame.
namespace UnityEngine;

public static class Input
{
    static readonly bool[] s_down = new bool[3];

    public static Vector3 mousePosition { get; private set; }

    public static bool GetMouseButtonDown(int button) => s_down[button];

    public static void Press(int button, Vector3 position)
    {
        mousePosition = position;
        s_down[button] = true;
    }

    internal static void EndFrame() => Array.Clear(s_down);
}
