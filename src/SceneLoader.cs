/*
 * Loads the scene whose path is stored in the assigned reference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    public SceneReference nextScene;

    public void LoadNextScene()
    {
        SceneManager.LoadScene(nextScene.ScenePath);
    }
}
