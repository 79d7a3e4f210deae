// Stand-in for UnityEngine.AudioClip: a silent placeholder known by its name.
namespace UnityEngine;

public class AudioClip : Object
{
}
