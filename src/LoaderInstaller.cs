/*
 * Wires the loader scene. Awake constructs the view, the view controller and the controller, and
 * Start initializes them in the same order, so every subject exists before any object subscribes
 * to another's.
 */
using UnityEngine;

public class LoaderInstaller : MonoBehaviour
{
    public ABMnemonicLoader aBMnemonicLoader;
    public BaseMnemonicSaver mnemonicSaver;
    public LoaderView loaderView;
    public LoaderViewController loaderViewController;
    public LoaderController loaderController;

    private void Awake()
    {
        Construct();
    }

    private void Start()
    {
        Initialize();
    }

    private void Construct()
    {
        loaderView.Construct();
        loaderViewController.Construct(loaderController, loaderView);
        loaderController.Construct(aBMnemonicLoader, mnemonicSaver);
    }

    private void Initialize()
    {
        loaderView.Initialize();
        loaderViewController.Initialize();
        // The controller initializes last so the view controller is already listening when a first
        // run publishes a mnemonic.
        loaderController.Initialize();
    }
}
