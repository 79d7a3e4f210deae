using System;

/// <summary>
/// Where the Stratis node is and which NFT collections the game mints from.
/// </summary>
[Serializable]
public class StratisConfig
{
    public string nodeUrl;
    public NFTInfo[] nftCollections;
}
