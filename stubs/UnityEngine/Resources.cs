// Stand-in for UnityEngine.Resources: the art is missing, so Load gives a blank sprite named after its path.
namespace UnityEngine;

public static class Resources
{
    public static T Load<T>(string path) where T : Object => (T)(Object)new Sprite { name = path };
}
