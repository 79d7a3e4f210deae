// Stand-in for UnityEngine.Material: a placeholder known by its name.
namespace UnityEngine;

public class Material : Object
{
}
