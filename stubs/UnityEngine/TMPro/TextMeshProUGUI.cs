// Stand-in for TextMeshPro's TextMeshProUGUI.
using UnityEngine;

namespace TMPro;

public class TextMeshProUGUI : MonoBehaviour
{
    public string text = string.Empty;
}
