// The Loader scene: the recovery-phrase screen with its three panels, hidden until the phrase shows.
using UnityEngine.UI;
using static SceneBuilder;

public static class LoaderScene
{
    public static void Build()
    {
        // Each part gets its own root object and goes straight into the installer's public fields;
        // only the view gets child panels.
        var installer = Add<LoaderInstaller>("LoaderInstaller");
        installer.aBMnemonicLoader = Add<ABMnemonicLoader>("aBMnemonicLoader");
        // This loader opens Game, so ABMnemonicLoader.Confirm moves on to the Game scene.
        Set(installer.aBMnemonicLoader, "sceneLoader", Loader(installer.aBMnemonicLoader.gameObject, "Game"));
        installer.mnemonicSaver = Add<PlayerPrefsMnemonicSaver>("mnemonicSaver");
        installer.loaderViewController = Add<LoaderViewController>("loaderViewController");
        installer.loaderController = Add<LoaderController>("loaderController");
        var view = installer.loaderView = Add<LoaderView>("loaderView");

        // All three panels start inactive, so the host's click and type find none of their
        // controls until one is shown.
        var restore = Field(view, "mnemonicRestorePanel", view.transform, false);
        Field<InputField>(view, "mnemonicInput", restore);
        Field<Button>(view, "backToDisplayBtn", restore);
        Field<Button>(view, "restoreBtn", restore);

        var display = Field(view, "mnemonicDisplayPanel", view.transform, false);
        Field<Text>(view, "mnemonicDisplay", display);
        Field<Button>(view, "goToRestoreBtn", display);
        Field<Button>(view, "goToVerifyBtn", display);

        var verify = Field(view, "mnemonicVerifyPanel", view.transform, false);
        Field<InputField>(view, "word2Input", verify);
        Field<InputField>(view, "word4Input", verify);
        Field<InputField>(view, "word6Input", verify);
        Field<Button>(view, "redisplayBtn", verify);
        Field<Button>(view, "verifyBtn", verify);
    }
}
