// Stand-in for UnityEngine.PlayerPrefs: the values are kept in a JSON file, written at each change, so
// a second start finds what the first saved. The host points path at its own file.
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
    public static string path = "PlayerPrefs.json";
    static Dictionary<string, string> s_values;

    static Dictionary<string, string> Values => s_values ??= File.Exists(path)
        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
        : new Dictionary<string, string>();

    public static int GetInt(string key, int defaultValue = 0)
    {
        return Values.TryGetValue(key, out var value) && int.TryParse(value, out var i) ? i : defaultValue;
    }

    public static void SetInt(string key, int value) => SetString(key, value.ToString());

    public static string GetString(string key) => Values.GetValueOrDefault(key, string.Empty);

    public static void SetString(string key, string value)
    {
        Values[key] = value;
        Save();
    }

    public static void DeleteAll()
    {
        Values.Clear();
        Save();
    }

    public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(Values));
}
