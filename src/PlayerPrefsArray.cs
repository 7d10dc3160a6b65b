using UnityEngine;

/// <summary>
/// Bool arrays kept in PlayerPrefs as one string of '1' and '0' under the key given. A key never
/// written reads as an empty array.
/// </summary>
public static class PlayerPrefsArray
{
    public static bool[] GetBoolArray(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        bool[] values = new bool[stored.Length];
        for (int i = 0; i < stored.Length; i++)
        {
            values[i] = stored[i] == '1';
        }
        return values;
    }

    public static void SetBoolArray(string key, bool[] values)
    {
        char[] stored = new char[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            stored[i] = values[i] ? '1' : '0';
        }
        PlayerPrefs.SetString(key, new string(stored));
    }
}
