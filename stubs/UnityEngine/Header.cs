// Stand-in for UnityEngine.Header.
namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class Header : Attribute
{
    public Header(string header)
    {
    }
}
