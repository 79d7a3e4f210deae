// Stand-in for UnityEngine.UI.Text.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text = string.Empty;
}
