/*
 * Walks the host's phrase screens: a fresh host with no saved file starts on the twelve-word
 * display, and Verify fills the second, fourth and sixth word boxes from a word list and confirms.
 * Tests check the scene change and the saved Mnemonic and IsFirstRun values, which stay unset
 * until a phrase is confirmed.
 */
using Xunit;
using static HostProcess;

public class RecoveryPhraseTests
{
    /// <summary>
    /// Splits the displayed phrase on single spaces, so twelve words give twelve entries.
    /// </summary>
    static string[] Words(string output) => Value(output, "mnemonicDisplay", "text").Split(' ');

    static string[] Verify(string[] words)
    {
        // Indexes 1, 3 and 5 are the second, fourth and sixth words, and wait 2 runs two frames
        // after the click.
        return new[] { "type word2Input " + words[1], "type word4Input " + words[3], "type word6Input " + words[5], "click verifyBtn", "wait 2" };
    }

    [Fact]
    public void FirstRunShowsTwelveWordsAndRedisplayShowsFreshOnes()
    {
        using var host = new HostProcess();
        var start = host.Run();
        Assert.Contains("screen 540x960", start);
        var first = Words(start);
        Assert.Equal(12, first.Length);
        var second = Words(host.Run("click goToVerifyBtn", "click redisplayBtn"));
        Assert.Equal(12, second.Length);
        // Redisplaying draws a new phrase rather than repeating the old one.
        Assert.NotEqual(first, second);
    }

    [Fact]
    public void RightWordsSaveThePhraseAndOpenTheGame()
    {
        using var host = new HostProcess();
        var words = Words(host.Run());
        var output = host.Run(Verify(words).Prepend("click goToVerifyBtn").ToArray());
        Assert.Contains("scene Game", output);
        Assert.Equal(string.Join(' ', words), host.Saved("Mnemonic"));
        Assert.Equal("0", host.Saved("IsFirstRun"));
    }

    [Fact]
    public void WrongWordsKeepTheVerifyPanelAndSaveNothing()
    {
        using var host = new HostProcess();
        var words = Words(host.Run());
        // Reversing puts the eleventh, ninth and seventh words into the second, fourth and sixth
        // boxes.
        var output = host.Run(Verify(words.Reverse().ToArray()).Prepend("click goToVerifyBtn").ToArray());
        Assert.DoesNotContain("scene Game", output);
        Assert.Single(Lines(output, "verifyBtn"));
        Assert.Null(host.Saved("Mnemonic"));
        Assert.Null(host.Saved("IsFirstRun"));
    }

    [Fact]
    public void RestoredPhraseIsConfirmedByItsWords()
    {
        using var host = new HostProcess();
        // Restoring a typed phrase leads to the same verify panel instead of going straight into
        // the game.
        var output = host.Run("click goToRestoreBtn", "type mnemonicInput " + Phrase, "click restoreBtn");
        Assert.Single(Lines(output, "verifyBtn"));
        Assert.Contains("scene Game", host.Run(Verify(Phrase.Split(' '))));
        Assert.Equal(Phrase, host.Saved("Mnemonic"));
    }

    [Fact]
    public void LaterRunLoadsTheSavedPhraseStraightIntoTheGame()
    {
        using var host = new HostProcess(Confirmed);
        var output = host.Run("click nftButton");
        Assert.Contains("scene Game", output);
        Assert.Empty(Lines(output, "mnemonicDisplay"));
        // With a confirmed phrase saved, the wallet screen shows that phrase in its input field.
        Assert.Equal(Phrase, Value(output, "Mnemonic_InputField", "text"));
    }
}
