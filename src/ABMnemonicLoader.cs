using NBitcoin;
using UnityEngine;

/// <summary>
/// Holds the current phrase from one of two sources: A, the saved phrase or a new one; B, the phrase the
/// user types. Confirm hands it on and opens the next scene.
/// </summary>
public class ABMnemonicLoader : MonoBehaviour
{
    [SerializeField] private SceneLoader sceneLoader;

    public Mnemonic CurrentMnemonic { get; private set; }

    public void LoadA()
    {
        string saved = PlayerPrefs.GetString(PlayerPrefsMnemonicSaver.KEY_MNEMONIC);
        CurrentMnemonic = string.IsNullOrEmpty(saved) ? new Mnemonic(Wordlist.English, WordCount.Twelve) : new Mnemonic(saved);
    }

    /// <summary>
    /// Drops the current phrase until Submit brings the typed one.
    /// </summary>
    public void LoadB()
    {
        CurrentMnemonic = null;
    }

    public void Submit(string mnemonicText)
    {
        CurrentMnemonic = new Mnemonic(mnemonicText);
    }

    public void Confirm()
    {
        StratisInstaller.Instance.Confirm(CurrentMnemonic);
        sceneLoader.LoadNextScene();
    }
}
