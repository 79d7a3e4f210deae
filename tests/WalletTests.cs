/*
 * Checks the wallet screen against a separate node process: each test starts the node on a free
 * loopback port with its own ledger file, then starts a confirmed host pointed at it. Tests
 * rewrite the ledger to set the balances and NFTBall owners that the node reports, and read the
 * results back from the listing and the ledger. Dispose stops both processes and removes their
 * files.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;
using static HostProcess;

// Each test starts the node stand-in on a free loopback port with its own ledger.
public sealed class WalletTests : IDisposable
{
    readonly string m_ledger = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    readonly string m_url;
    readonly Process m_node;
    readonly HostProcess m_host;

    public WalletTests()
    {
        // Port 0 makes the OS pick a free port, and stopping the listener at once frees that port
        // for the node.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        m_url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        var start = new ProcessStartInfo("dotnet", $"StratisNode.dll {m_url} {m_ledger}")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardOutput = true
        };
        m_node = Process.Start(start);
        // Blocks until the node prints its first line, and only then starts the host against it.
        m_node.StandardOutput.ReadLine();
        m_host = new HostProcess(Confirmed, m_url);
    }

    // Opens the wallet screen, whose balance and owned ids come back over two frames, and returns its address.
    string Open()
    {
        return Value(m_host.Run("click nftButton", "wait 1"), "Address_Text", "text");
    }

    /// <summary>
    /// Overwrites the whole ledger, so each call replaces any earlier balances and owners.
    /// </summary>
    void Ledger(string json) => File.WriteAllText(m_ledger, json);

    [Fact]
    public void OpenShowsAddressPhrasePricesAndTheNodeBalance()
    {
        var output = m_host.Run("click nftButton", "wait 1");
        string address = Value(output, "Address_Text", "text");
        Assert.Matches("^1[1-9A-HJ-NP-Za-km-z]{25,34}$", address);
        Assert.Equal(Phrase, Value(output, "Mnemonic_InputField", "text"));
        // All 27 slots show the price 1.500, each on a price line.
        Assert.Equal(27, Lines(output, "price").Count(l => l.EndsWith("text=1.500")));
        // An empty ledger gives a balance of 0 and - for the owned count.
        Assert.Equal("0", Value(output, "balanceInfo", "text"));
        Assert.Equal("-", Value(output, "nftInfo", "text"));
        Ledger($"{{\"balances\":{{\"{address}\":5}}}}");
        Assert.Equal("5", Value(m_host.Run("click RefreshBalance_Button"), "balanceInfo", "text"));
    }

    [Fact]
    public void MintUnlocksTheSlotAndTakesThePrice()
    {
        string address = Open();
        Ledger($"{{\"balances\":{{\"{address}\":5}}}}");
        // Minting slot 3 unlocks it, leaving 26 locked, and takes 1.5 from 5 for 3.5, while the
        // ledger records the owner.
        var output = m_host.Run("click RefreshBalance_Button", "click knifeSlotPrefeb_3", "wait 3");
        Assert.Equal(26, Lines(output, "locked").Count());
        Assert.Equal("3.5", Value(output, "balanceInfo", "text"));
        Assert.Equal("1", Value(output, "nftInfo", "text"));
        Assert.Contains($"\"3\":\"{address}\"", File.ReadAllText(m_ledger));
    }

    [Fact]
    public void MintIsSkippedWithNoBalanceAndRefusedByTheNode()
    {
        string address = Open();
        // With a zero balance no mint happens: all slots stay locked and the ledger has no id 3.
        Assert.Equal(27, Lines(m_host.Run("click knifeSlotPrefeb_3", "wait 3"), "locked").Count());
        Assert.DoesNotContain("\"3\"", File.ReadAllText(m_ledger));
        Ledger($"{{\"balances\":{{\"{address}\":1}}}}");
        // A balance of 1 is below the 1.5 price, so nothing changes.
        var poor = m_host.Run("click RefreshBalance_Button", "click knifeSlotPrefeb_3", "wait 3");
        Assert.Equal(27, Lines(poor, "locked").Count());
        Assert.Equal("1", Value(poor, "balanceInfo", "text"));
        Ledger($"{{\"balances\":{{\"{address}\":5}},\"owners\":{{\"NFTBall\":{{\"3\":\"someone\"}}}}}}");
        // When the node already lists another owner of id 3, the mint fails and the balance stays
        // 5.
        var taken = m_host.Run("click RefreshBalance_Button", "click knifeSlotPrefeb_3", "wait 3");
        Assert.Equal(27, Lines(taken, "locked").Count());
        Assert.Equal("5", Value(taken, "balanceInfo", "text"));
    }

    [Fact]
    public void SelectingAnOwnedSlotMakesItTheNextBall()
    {
        string address = Open();
        Ledger($"{{\"owners\":{{\"NFTBall\":{{\"7\":\"{address}\"}}}}}}");
        // Reopening the screen reloads the owned ids, so slot 7 unlocks; clicking it selects it
        // and saves ball 7.
        var output = m_host.Run("click nftButton", "wait 1", "click knifeSlotPrefeb_7");
        Assert.Equal(26, Lines(output, "locked").Count());
        Assert.Single(Lines(output, "selected"));
        Assert.Equal("7", m_host.Saved("ball"));
        Assert.Equal("ball_7", Value(m_host.Run("click startButton"), "_character(Clone)", "sprite"));
    }

    [Fact]
    public void CopyPutsTheAddressOnTheClipboard()
    {
        string address = Open();
        Assert.Contains("clipboard " + address, m_host.Run("click CopyAddress_Button"));
    }

    [Fact]
    public void ResetDeletesEverySavedValueAndQuits()
    {
        Open();
        Assert.Single(Lines(m_host.Run("click DeleteData_Button"), "resetPopup"));
        m_host.Run("click confirmResetButton");
        // HasExited waits up to ten seconds, and the reset leaves the saved file as an empty
        // object.
        Assert.True(m_host.HasExited);
        Assert.Equal("{}", File.ReadAllText(m_host.prefs));
    }

    public void Dispose()
    {
        m_host.Dispose();
        m_node.Kill();
        File.Delete(m_ledger);
    }
}
