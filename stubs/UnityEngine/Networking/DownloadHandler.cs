// Stand-in for UnityEngine.Networking.DownloadHandler: the body of the answer as text.
namespace UnityEngine.Networking;

public class DownloadHandler
{
    public string text;
}
