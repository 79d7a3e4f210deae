using System.Diagnostics;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

// Runs the host as a player would, in its own process with its own saved values, and reads what it prints.
public sealed class HostProcess : IDisposable
{
    public const string Phrase = "foil couple entry soldier goddess roof hire spice want play cigar renew";
    // Saved values of a confirmed phrase, so that the start goes straight to the Game scene.
    public const string Confirmed = "\"Mnemonic\":\"" + Phrase + "\",\"IsFirstRun\":\"0\"";
    public readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    readonly Process m_process;

    public HostProcess(string savedValues = null, string nodeUrl = "http://localhost:5000/")
    {
        if (savedValues != null)
            File.WriteAllText(prefs, "{" + savedValues + "}");
        var start = new ProcessStartInfo("dotnet", $"Host.dll --prefs {prefs} --node {nodeUrl}")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        m_process = Process.Start(start);
    }

    public bool HasExited => m_process.WaitForExit(10000);

    // Types the commands and "show"; returns what was printed up to the end of that listing.
    public string Run(params string[] commands)
    {
        foreach (var command in commands.Append("show"))
            m_process.StandardInput.WriteLine(command);
        var output = new StringBuilder();
        string line;
        while ((line = m_process.StandardOutput.ReadLine()) != null && line != "end")
            output.AppendLine(line);
        return output.ToString();
    }

    public string Saved(string key)
    {
        return File.Exists(prefs) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(prefs)).GetValueOrDefault(key) : null;
    }

    // The field shown for the n-th active object of that name, or null when it isn't shown.
    public static string Value(string output, string name, string field, int n = 1)
    {
        var match = Regex.Match(Lines(output, name).ElementAtOrDefault(n - 1) ?? string.Empty, $" {field}=(.*?)(?= \\w+=|$)");
        return match.Success ? match.Groups[1].Value : null;
    }

    public static (float x, float y) Position(string output, string name)
    {
        var match = Regex.Match(Lines(output, name).First(), @"\((\S+), (\S+)\)");
        return (float.Parse(match.Groups[1].Value), float.Parse(match.Groups[2].Value));
    }

    public static IEnumerable<string> Lines(string output, string name)
    {
        return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(name + " ("));
    }

    public void Dispose()
    {
        if (!m_process.HasExited)
            m_process.Kill();
        File.Delete(prefs);
    }
}
