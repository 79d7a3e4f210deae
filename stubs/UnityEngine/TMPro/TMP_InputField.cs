// Stand-in for TextMeshPro's TMP_InputField.
using UnityEngine;

namespace TMPro;

public class TMP_InputField : MonoBehaviour
{
    public string text = string.Empty;
}
