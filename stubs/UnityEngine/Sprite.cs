// Stand-in for UnityEngine.Sprite: a blank placeholder known by its name.
namespace UnityEngine;

public class Sprite : Object
{
}
