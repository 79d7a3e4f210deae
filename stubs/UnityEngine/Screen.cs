// Stand-in for UnityEngine.Screen: a desktop window until SetResolution changes it.
namespace UnityEngine;

public static class Screen
{
    public static int width = 1920;
    public static int height = 1080;

    public static void SetResolution(int w, int h, bool fullscreen)
    {
        width = w;
        height = h;
    }
}
