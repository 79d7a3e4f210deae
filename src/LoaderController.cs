/*
 * Drives mnemonic setup. Construct creates the commands and subjects, and Initialize must follow
 * it to route each command to its handler. On a first run it calls LoadA and publishes the current
 * mnemonic's text for display; otherwise it calls LoadA and Confirm straight away. Restore calls
 * LoadB and submits the typed phrase. Verify compares three words of the current mnemonic with the
 * user's input and, on a match, saves it, clears the first-run flag and confirms; on a mismatch it
 * raises OnVerifyFailed.
 */
using NBitcoin;
using UniRx;
using UnityEngine;

public class LoaderController : MonoBehaviour
{
    private const string KEY_FIRST_RUN = "IsFirstRun";

    private ABMnemonicLoader m_aBMnemonicLoader;
    private BaseMnemonicSaver m_mnemonicSaver;
    private ReactiveCommand m_generateMnemonicCommand;
    private ReactiveCommand<string> m_restoreCommand;
    private ReactiveCommand<VerifyMnemonicModel> m_verifyCommand;
    private Subject<string> m_onMnemonicGenerated;
    private Subject<Unit> m_onVerifyFailed;

    public ReactiveCommand GenerateMnemonicCommand => m_generateMnemonicCommand;
    public ReactiveCommand<string> RestoreCommand => m_restoreCommand;
    public ReactiveCommand<VerifyMnemonicModel> VerifyCommand => m_verifyCommand;
    public Subject<string> OnMnemonicGenerated => m_onMnemonicGenerated;
    public Subject<Unit> OnVerifyFailed => m_onVerifyFailed;

    public void Construct(ABMnemonicLoader aBMnemonicLoader, BaseMnemonicSaver mnemonicSaver)
    {
        m_aBMnemonicLoader = aBMnemonicLoader;
        m_mnemonicSaver = mnemonicSaver;
        m_generateMnemonicCommand = new ReactiveCommand();
        m_restoreCommand = new ReactiveCommand<string>();
        m_verifyCommand = new ReactiveCommand<VerifyMnemonicModel>();
        m_onMnemonicGenerated = new Subject<string>();
        m_onVerifyFailed = new Subject<Unit>();
    }

    public void Initialize()
    {
        m_generateMnemonicCommand.TakeUntilDestroy(this).Subscribe(_ => GenerateMnemonic());

        m_restoreCommand.TakeUntilDestroy(this).Subscribe(RestoreMnemonic);

        m_verifyCommand.TakeUntilDestroy(this).Subscribe(VerifyMnemonic);

        // GetInt defaults to 1, so a device with no stored key counts as a first run; only a
        // successful verify writes 0.
        if (PlayerPrefs.GetInt(KEY_FIRST_RUN, 1) == 1)
        {
            GenerateMnemonic();
            return;
        }

        m_aBMnemonicLoader.LoadA();
        m_aBMnemonicLoader.Confirm();
    }

    private void GenerateMnemonic()
    {
        m_aBMnemonicLoader.LoadA();
        m_onMnemonicGenerated.OnNext(m_aBMnemonicLoader.CurrentMnemonic.ToString());
    }

    private void RestoreMnemonic(string mnemonicText)
    {
        m_aBMnemonicLoader.LoadB();
        m_aBMnemonicLoader.Submit(mnemonicText);
    }

    private void VerifyMnemonic(VerifyMnemonicModel model)
    {
        // Indexes 1, 3 and 5 hold the second, fourth and sixth words, so the current mnemonic must
        // have at least six space-separated words.
        string[] words = m_aBMnemonicLoader.CurrentMnemonic.ToString().Split(' ');
        if (words[1] == model.word2nd && words[3] == model.word4th && words[5] == model.word6th)
        {
            // The returned observable is subscribed with no handlers, so its values and errors are
            // not observed, and the next lines do not depend on its outcome.
            m_mnemonicSaver.Construct(m_aBMnemonicLoader.CurrentMnemonic).Subscribe();
            PlayerPrefs.SetInt(KEY_FIRST_RUN, 0);
            m_aBMnemonicLoader.Confirm();
            return;
        }

        m_onVerifyFailed.OnNext(Unit.Default);
    }
}
