using UnityEngine;

/// <summary>
/// A bool kept in PlayerPrefs as the int 1 or 0 under the key given.
/// </summary>
public static class PlayerPrefsPlus
{
    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
