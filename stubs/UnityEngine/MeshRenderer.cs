// Stand-in for UnityEngine.MeshRenderer: nothing is drawn; the host shows the material's name.
namespace UnityEngine;

public class MeshRenderer : Component
{
    public Material material;
}
