// Stand-in for UnityEngine.SerializeField: marks a private field that a scene fills.
namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}
