// Stand-in for UnityEngine.SceneManagement.SceneManager: the scene is loaded at the end of the frame.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
}
