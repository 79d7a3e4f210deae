using System;
using NBitcoin;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The wallet that the confirmed phrase makes, and its balance on the Stratis node.
/// </summary>
public class StratisWalletFunction
{
    private static StratisWalletFunction s_instance;
    private readonly string m_nodeUrl;

    public static StratisWalletFunction Instance => s_instance;

    public BitcoinAddress Address { get; }

    public StratisWalletFunction(StratisConfig config, Mnemonic mnemonic)
    {
        m_nodeUrl = config.nodeUrl;
        // The first receiving key on the BIP44 path of Stratis, coin type 105.
        Address = mnemonic.DeriveExtKey().Derive(new KeyPath("m/44'/105'/0'/0/0")).PrivateKey.GetAddress(ScriptPubKeyType.Legacy, Network.Main);
        s_instance = this;
    }

    public void RefreshBalance(Action<decimal> callback)
    {
        Send(UnityWebRequest.Get(m_nodeUrl + "balance?address=" + Address), text => callback(JsonConvert.DeserializeObject<decimal>(text)));
    }

    /// <summary>
    /// Calls back on the main thread with the node's answer; a failed request is logged and not called back.
    /// </summary>
    public static void Send(UnityWebRequest request, Action<string> callback)
    {
        request.SendWebRequest().completed += _ =>
        {
            if (request.result != UnityWebRequest.Result.Success)
            {
                Debug.Log(request.error);
                return;
            }
            callback(request.downloadHandler.text);
        };
    }
}
