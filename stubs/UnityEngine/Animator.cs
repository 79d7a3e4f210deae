// Stand-in for UnityEngine.Animator: Play records the state for the host to show.
namespace UnityEngine;

public class Animator : Component
{
    public string state;

    public void Play(string stateName) => state = stateName;
}
