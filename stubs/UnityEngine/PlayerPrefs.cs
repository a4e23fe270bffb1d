// Stand-in for the Unity engine: settings kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public class PlayerPrefs
{
    private static string file()
    {
        return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
    }

    private static Dictionary<string, string> read()
    {
        return File.Exists(file()) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file())) : new Dictionary<string, string>();
    }

    public static bool HasKey(string key)
    {
        return read().ContainsKey(key);
    }

    public static string GetString(string key)
    {
        string value;
        return read().TryGetValue(key, out value) ? value : "";
    }

    public static int GetInt(string key)
    {
        int value;
        // Ints are kept as text, so a numeric SetString value reads back here; Unity keeps types
        // apart and returns 0.
        return int.TryParse(GetString(key), out value) ? value : 0;
    }

    public static void SetString(string key, string value)
    {
        Dictionary<string, string> prefs = read();
        prefs[key] = value;
        File.WriteAllText(file(), JsonSerializer.Serialize(prefs));
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString());
    }
}
