using System;

/// <summary>
/// One NFT collection: its contract on the node and the price of minting one of its items.
/// </summary>
[Serializable]
public class NFTInfo
{
    public string contract;
    public double price;
}
