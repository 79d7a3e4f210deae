/*
 * Keeps a single AppInstaller alive across scene loads. On Start it sets a 540x960 windowed
 * resolution, initializes the UniRx main-thread dispatcher and constructs the Stratis installer,
 * then loads the next scene from its callback.
 */
using UniRx;
using UnityEngine;

public class AppInstaller : MonoBehaviour
{
    private static AppInstaller s_instance;
    public StratisInstaller stratisInstaller;

    [SerializeField] private SceneLoader sceneLoader;
    
    public static AppInstaller Instance => s_instance;
    
    private void Awake()
    {
        if (s_instance == null)
        {
            DontDestroyOnLoad(gameObject);
            s_instance = this;
        }
        else
        {
            Destroy(this);
        }
    }

    private void Start()
    {
        Construct();
    }

    private void Construct()
    {
        Screen.SetResolution(540, 960, false);
        MainThreadDispatcher.Initialize();
        
        stratisInstaller.Construct(_ =>
        {
            // With no scene loader assigned, the null-conditional call skips the load and the app
            // stays on the current scene.
            sceneLoader?.LoadNextScene();
        });
    }
}
