// Stand-in for UnityEngine.HideInInspector.
namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class HideInInspector : Attribute
{
}
