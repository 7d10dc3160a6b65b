/*
 * Holds game state, scores and power counts as statics shared by every script, and copies three of
 * them to and from PlayerPrefs under fixed keys. When a key is absent, LoadGameSettings keeps the
 * current static value.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public enum GameState
    {
        None,
        Start,
        Playing,
        Pause,
        GameOver
    }
    
    public static GameState gameState = GameState.None;
    public static int bestScore = 0;
    public static int totalCoin = 0;    
    public static int boostPowerCount = 0;
    public static int MegnetPowerCount = 0;
    public static int JetpackPowerCount = 0;
    
    /// <summary>
    /// Clears only the best score and saves at once, so the boost and magnet counts are rewritten
    /// with their current values too.
    /// </summary>
    public static void Reset()
    {
        bestScore = 0;        
        Game.SaveGameSettings();
    }
    internal static void LoadGameSettings()
    {
        bestScore = PlayerPrefs.GetInt("Best Score", bestScore);
        boostPowerCount = PlayerPrefs.GetInt("Boost Power", boostPowerCount);
        MegnetPowerCount = PlayerPrefs.GetInt("Megnet Power", MegnetPowerCount);
    }

    internal static void SaveGameSettings()
    {
        PlayerPrefs.SetInt("Best Score", bestScore);
        PlayerPrefs.SetInt("Boost Power", boostPowerCount);
        PlayerPrefs.SetInt("Megnet Power", MegnetPowerCount);
    }
}
