// The App scene: the persistent installer object with the Stratis setup and the way to the Loader scene.
using UnityEngine;
using static SceneBuilder;

public static class AppScene
{
    public static void Build()
    {
        var go = new GameObject("AppInstaller");
        var configLoader = go.AddComponent<DefaultStratisConfigLoader>();
        configLoader.config = new StratisConfig
        {
            nodeUrl = Program.nodeUrl,
            nftCollections = new[] { new NFTInfo { contract = "NFTBall", price = 1.5 } }
        };
        var stratisInstaller = go.AddComponent<StratisInstaller>();
        stratisInstaller.configLoader = configLoader;
        var appInstaller = go.AddComponent<AppInstaller>();
        appInstaller.stratisInstaller = stratisInstaller;
        Set(appInstaller, "sceneLoader", Loader(go, "Loader"));
    }
}
