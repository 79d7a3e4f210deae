// Stand-in for UnityEngine.UI.InputField: the host types into text.
namespace UnityEngine.UI;

public class InputField : MonoBehaviour
{
    public string text = string.Empty;
}
