/// <summary>
/// User-typed second, fourth and sixth mnemonic words, passed to the verify check.
/// </summary>
public class VerifyMnemonicModel
{
    public string word2nd;
    public string word4th;
    public string word6th;
}
