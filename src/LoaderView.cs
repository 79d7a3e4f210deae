/*
 * Holds three panels for restoring, displaying and verifying a mnemonic; each Display method shows
 * exactly one of them. It turns button clicks into subjects that other objects subscribe to.
 * Construct creates the subjects and must run before Initialize, which hooks each button until
 * this object is destroyed. The restore button submits the input field's text, and the verify
 * button packs the three word fields into a VerifyMnemonicModel. The back and redisplay buttons
 * both feed the same back-to-display subject, while the go-to-restore and go-to-verify buttons
 * only switch panels here.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class LoaderView : MonoBehaviour
{
    [SerializeField] private GameObject mnemonicRestorePanel;
    [SerializeField] private InputField mnemonicInput;
    [SerializeField] private Button backToDisplayBtn;
    [SerializeField] private Button restoreBtn;
    [SerializeField] private GameObject mnemonicDisplayPanel;
    [SerializeField] private Text mnemonicDisplay;
    [SerializeField] private Button goToRestoreBtn;
    [SerializeField] private Button goToVerifyBtn;
    [SerializeField] private GameObject mnemonicVerifyPanel;
    [SerializeField] private InputField word2Input;
    [SerializeField] private InputField word4Input;
    [SerializeField] private InputField word6Input;
    [SerializeField] private Button redisplayBtn;
    [SerializeField] private Button verifyBtn;
    private Subject<Unit> m_onBackToDisplay;
    private Subject<string> m_onRestoreSubmit;
    private Subject<VerifyMnemonicModel> m_onVerifySubmit;

    public Subject<Unit> OnBackToDisplay => m_onBackToDisplay;
    public Subject<string> OnRestoreSubmit => m_onRestoreSubmit;
    public Subject<VerifyMnemonicModel> OnVerifySubmit => m_onVerifySubmit;

    public void Construct()
    {
        m_onBackToDisplay = new Subject<Unit>();
        m_onRestoreSubmit = new Subject<string>();
        m_onVerifySubmit = new Subject<VerifyMnemonicModel>();
    }

    public void Initialize()
    {
        backToDisplayBtn.OnClickAsObservable().TakeUntilDestroy(this).Subscribe(m_onBackToDisplay);
        // The input text is read when the button is clicked, not when Initialize runs.
        restoreBtn.OnClickAsObservable().TakeUntilDestroy(this).Select(_ => mnemonicInput.text)
            .Subscribe(m_onRestoreSubmit);
        goToRestoreBtn.OnClickAsObservable().TakeUntilDestroy(this).Subscribe(_ => DisplayRestore());
        goToVerifyBtn.OnClickAsObservable().TakeUntilDestroy(this).Subscribe(_ => DisplayVerify());
        redisplayBtn.OnClickAsObservable().TakeUntilDestroy(this).Subscribe(m_onBackToDisplay);
        // A new model is built on each click from the current contents of the three fields.
        verifyBtn.OnClickAsObservable().TakeUntilDestroy(this)
            .Select(_ => new VerifyMnemonicModel()
                {word2nd = word2Input.text, word4th = word4Input.text, word6th = word6Input.text})
            .Subscribe(m_onVerifySubmit);
    }

    public void DisplayRestore()
    {
        mnemonicRestorePanel.SetActive(true);
        mnemonicDisplayPanel.SetActive(false);
        mnemonicVerifyPanel.SetActive(false);
        // Clearing the field stops a phrase typed earlier from showing when the panel reopens.
        mnemonicInput.text = string.Empty;
    }

    /// <summary>
    /// Shows the given mnemonic text in the display panel and hides the other two panels.
    /// </summary>
    public void DisplayDisplay(string mnemonicString)
    {
        mnemonicRestorePanel.SetActive(false);
        mnemonicDisplayPanel.SetActive(true);
        mnemonicVerifyPanel.SetActive(false);
        mnemonicDisplay.text = mnemonicString;
    }

    public void DisplayVerify()
    {
        mnemonicRestorePanel.SetActive(false);
        mnemonicDisplayPanel.SetActive(false);
        mnemonicVerifyPanel.SetActive(true);
        // The word fields are cleared each time the verify panel opens, so a retry starts blank.
        word2Input.text = string.Empty;
        word4Input.text = string.Empty;
        word6Input.text = string.Empty;
    }
}
