using UnityEngine;

/// <summary>
/// The game's texts by string id.
/// </summary>
public class i18n
{
    // Indexed by string id; empty until the texts are written, so every id shows as "#id".
    static readonly string[] strings = new string[] {
    };

    public static SystemLanguage CurrentLanguage
    {
        get { return Application.systemLanguage; }
    }

    public static string GetString(int id)
    {
        if (id >= 0 && id < strings.Length && strings[id] != null)
        {
            return strings[id];
        }
        return "#" + id;
    }
}
