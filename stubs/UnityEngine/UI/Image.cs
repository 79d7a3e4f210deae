// Stand-in for UnityEngine.UI.Image: nothing is drawn; the host shows the sprite and the fill.
namespace UnityEngine.UI;

public class Image : MonoBehaviour
{
    public Sprite sprite;
    public Color color = Color.white;
    public float fillAmount = 1;
}
