/*
 * Keeps a config's NFT collections for one address, picked by their index in the config's array,
 * and talks to the node about them. Refresh caches the ids the address owns in a collection,
 * IsOwned answers from that cache, and Mint asks the node to mint. Each constructor call replaces
 * the static Instance.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine.Networking;

/// <summary>
/// The NFT collections of the config, the ids that the wallet owns in them, and minting on the node.
/// </summary>
public class StratisNFTFunction
{
    private static StratisNFTFunction s_instance;
    private readonly StratisConfig m_config;
    private readonly string m_address;
    private readonly Dictionary<int, HashSet<int>> m_owned = new Dictionary<int, HashSet<int>>();

    public static StratisNFTFunction Instance => s_instance;

    public StratisNFTFunction(StratisConfig config, string address)
    {
        m_config = config;
        m_address = address;
        s_instance = this;
    }

    public NFTInfo GetNFTInfo(int index)
    {
        return m_config.nftCollections[index];
    }

    public void Refresh(int index, Action callback)
    {
        string url = m_config.nodeUrl + "nft/owned?contract=" + GetNFTInfo(index).contract + "&address=" + m_address;
        StratisWalletFunction.Send(UnityWebRequest.Get(url), text =>
        {
            // Replaces the whole id set for that collection; on a failed request Send calls
            // nothing back, so the old set stays.
            m_owned[index] = JsonConvert.DeserializeObject<HashSet<int>>(text);
            callback();
        });
    }

    public bool IsOwned(int index, int id)
    {
        return m_owned.TryGetValue(index, out var ids) && ids.Contains(id);
    }

    public void Mint(int index, int id, Action<bool> callback)
    {
        NFTInfo info = GetNFTInfo(index);
        string body = JsonConvert.SerializeObject(new { contract = info.contract, address = m_address, id, price = info.price });
        // The mint leaves m_owned alone, so IsOwned sees a new item only after the next Refresh.
        StratisWalletFunction.Send(UnityWebRequest.Post(m_config.nodeUrl + "nft/mint", body, "application/json"),
            text => callback(JsonConvert.DeserializeObject<bool>(text)));
    }
}
