using System;
using NBitcoin;
using UniRx;
using UnityEngine;

/// <summary>
/// Lives on the persistent AppInstaller object: loads the Stratis config at start and, once a phrase is
/// confirmed, creates the wallet and NFT functions for it.
/// </summary>
public class StratisInstaller : MonoBehaviour
{
    private static StratisInstaller s_instance;
    public BaseStratisConfigLoader configLoader;
    private StratisConfig m_config;

    public static StratisInstaller Instance => s_instance;

    public Mnemonic Mnemonic { get; private set; }

    private void Awake()
    {
        s_instance = this;
    }

    public void Construct(Action<Unit> callback)
    {
        configLoader.Construct().Subscribe(config =>
        {
            m_config = config;
            callback(Unit.Default);
        });
    }

    public void Confirm(Mnemonic mnemonic)
    {
        Mnemonic = mnemonic;
        var wallet = new StratisWalletFunction(m_config, mnemonic);
        new StratisNFTFunction(m_config, wallet.Address.ToString());
    }
}
