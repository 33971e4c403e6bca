using System;
using System.IO;
using Newtonsoft.Json.Linq;

/// <summary>
/// Reads values from the game's JSON save file, one object of keys and values.
/// </summary>
public class SaveSystem
{
    public static readonly string DefaultPath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Allavia", "save.json");

    private readonly string mPath;

    public SaveSystem(string path)
    {
        mPath = path;
    }

    /// <summary>
    /// The value under key, or defaultValue where the file or the key is missing.
    /// </summary>
    public T GetValue<T>(string key, T defaultValue)
    {
        if (!File.Exists(mPath)) return defaultValue;

        JToken value = JObject.Parse(File.ReadAllText(mPath))[key];
        return value == null ? defaultValue : value.ToObject<T>();
    }
}
