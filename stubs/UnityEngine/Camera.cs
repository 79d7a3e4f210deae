// Stand-in for UnityEngine.Camera: an orthographic camera; main is the active one tagged MainCamera.
namespace UnityEngine;

public class Camera : Component
{
    public float orthographicSize = 5;

    public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
        .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

    public Vector3 ScreenToWorldPoint(Vector3 p)
    {
        var c = transform.position;
        float halfWidth = orthographicSize * Screen.width / Screen.height;
        return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
    }
}
