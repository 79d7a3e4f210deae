/*
 * Connects the view and the controller. View events execute the controller's commands, and each
 * generated mnemonic is shown in the display panel. Construct must run before Initialize, and a
 * restore submit opens the verify panel immediately.
 */
using UnityEngine;
using UniRx;

public class LoaderViewController : MonoBehaviour
{
    private LoaderController m_controller;
    private LoaderView m_view;

    public void Construct(LoaderController controller, LoaderView view)
    {
        m_controller = controller;
        m_view = view;
    }

    public void Initialize()
    {
        m_view.OnBackToDisplay.TakeUntilDestroy(this).Subscribe(_ => m_controller.GenerateMnemonicCommand.Execute());
        m_view.OnRestoreSubmit.TakeUntilDestroy(this).Subscribe(t =>
        {
            m_controller.RestoreCommand.Execute(t);
            m_view.DisplayVerify();
        });
        m_view.OnVerifySubmit.TakeUntilDestroy(this).Subscribe(m => m_controller.VerifyCommand.Execute(m));
        m_controller.OnMnemonicGenerated.TakeUntilDestroy(this).Subscribe(m_view.DisplayDisplay);
        m_controller.OnVerifyFailed.TakeUntilDestroy(this).Subscribe();
    }
}
