// Stand-in for UnityEngine.Networking.UnityWebRequest, sent with HttpClient.
using System.Text;

namespace UnityEngine.Networking;

public class UnityWebRequest
{
    public enum Result
    {
        InProgress,
        Success,
        ConnectionError,
        ProtocolError
    }

    static readonly HttpClient s_client = new HttpClient();
    readonly HttpRequestMessage m_message;
    public DownloadHandler downloadHandler = new DownloadHandler();
    public Result result;
    public string error;

    UnityWebRequest(HttpRequestMessage message) => m_message = message;

    public static UnityWebRequest Get(string uri) => new UnityWebRequest(new HttpRequestMessage(HttpMethod.Get, uri));

    public static UnityWebRequest Post(string uri, string postData, string contentType)
    {
        return new UnityWebRequest(new HttpRequestMessage(HttpMethod.Post, uri) { Content = new StringContent(postData, Encoding.UTF8, contentType) });
    }

    public AsyncOperation SendWebRequest() => new AsyncOperation(Send());

    async Task Send()
    {
        try
        {
            var response = await s_client.SendAsync(m_message);
            downloadHandler.text = await response.Content.ReadAsStringAsync();
            result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
            error = response.IsSuccessStatusCode ? null : "HTTP " + (int)response.StatusCode;
        }
        catch (HttpRequestException e)
        {
            result = Result.ConnectionError;
            error = e.Message;
        }
    }
}
