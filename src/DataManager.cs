/*
 * Wraps saved game data in PlayerPrefs. Each property reads or writes its key directly, so a value
 * is stored as soon as it is set and nothing is cached between calls. Awake keeps the first
 * instance in the static data field and destroys the game object of any later one. Integer values
 * default to 0 when their key is missing, except MusicIsOn and GetTodaysChallengedIndex. Bool
 * arrays go through PlayerPrefsArray, and the single challenge flag goes through PlayerPrefsPlus.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    #region PlayerPrefsKeys
    /// <summary>
    /// These string values are the stored key names, so changing one leaves older saves under the
    /// old key unread. Total_score holds the key TotalDistance, which TotalScore reads and writes.
    /// </summary>
    public const string totalCoins = "TotalCoins";
    public const string bestDistance = "BestDistance";
    public const string powerUpTime = "PowerUpTime";
    public const string Total_score = "TotalDistance";
    public const string RemoveAdsString = "RemoveAds";
    #endregion

    public static DataManager data;
    string currentPlayerPrefs = "CPPKs";
    string BuyPlayer = "Owned";
    string BuyDress = "OwnedDresses";
    string lastDay = "LastDay";
    string isChallengeCompletePrefs = "isChallengeCompletePrefs";
    string _currentAlphabetIndex = "_currentAlphabetIndex";
    internal string _IsAlphabetPick = "IsAlphabetPick";
    string GetCurrentChallenge = "GetCurrentDayChellengedPrefs";
    void Awake()
    {
        if (data == null)
        {
            data = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public int MusicIsOn
    {
        // Music defaults to 1 when it has never been set, unlike the counters, which default to 0.
        get { return PlayerPrefs.GetInt("Music", 1); }
        set { PlayerPrefs.SetInt("Music", value); }
    }

    public int TotalCoins
    {
        get
        {
            // The HasKey check returns 0 for a missing key, which is the same result GetInt gives
            // with no default.
            if (PlayerPrefs.HasKey(totalCoins))
                return PlayerPrefs.GetInt(totalCoins);
            else
                return 0;
            
        }
        set { PlayerPrefs.SetInt(totalCoins, value); }
    }

    public int TotalScore
    {
        get
        {
            if (PlayerPrefs.HasKey(Total_score))
                return PlayerPrefs.GetInt(Total_score);
            else
                return 0;
        }
        set { PlayerPrefs.SetInt(Total_score, value); }
    }

    public int BestScore
    {
        get
        {
            if (PlayerPrefs.HasKey(bestDistance))
                return PlayerPrefs.GetInt(bestDistance);
            else
                return 0;
        }
        set { PlayerPrefs.SetInt(bestDistance, value); }
    }

    public int RemoveAdds
    {
        get
        {
            if (PlayerPrefs.HasKey(RemoveAdsString))
                return PlayerPrefs.GetInt(RemoveAdsString,0);
            else
                return 0;
        }
        set { PlayerPrefs.SetInt(RemoveAdsString, value); }
    }

    public int FirstTimePlay
    {
        get { return PlayerPrefs.GetInt("FTP", 0); }
        // Writes only when FTP has never been stored, so the first value set sticks and every
        // later assignment is ignored. Until then the getter reads 0.
        set
        {
            if (PlayerPrefs.HasKey("FTP"))
            {
                
            }
            else PlayerPrefs.SetInt("FTP", value);

        }
    }

    public int LifeTimeCoins
    {
        get { return PlayerPrefs.GetInt("LTC", 0); }
        set { PlayerPrefs.SetInt("LTC", value); }
    }
    public int LifeTimeDistance
    {
        get { return PlayerPrefs.GetInt("LTD", 0); }
        set { PlayerPrefs.SetInt("LTD", value); }
    }

    public int GamesPlayed
    {
        get { return PlayerPrefs.GetInt("GP", 0); }
        set { PlayerPrefs.SetInt("GP", value); }
    }

    /// <summary>
    /// BestDistance uses its own key, BD, separate from the BestDistance key behind BestScore, so
    /// writing one leaves the other unchanged.
    /// </summary>
    public int BestDistance
    {
        get { return PlayerPrefs.GetInt("BD", 0); }
        set { PlayerPrefs.SetInt("BD", value); }
    }

    public int HighestCoins
    {
        get { return PlayerPrefs.GetInt("HCs", 0); }
        set { PlayerPrefs.SetInt("HCs", value); }
    }

    public int RedDiamonds
    {
        get { return PlayerPrefs.GetInt("RedDiamonds", 0); }
        set { PlayerPrefs.SetInt("RedDiamonds", value); }
    }

    /// <summary>
    /// Ownership flags are read and written as a whole array under the key Owned.
    /// </summary>
    public bool[] currentPlayer
    {
        get { return PlayerPrefsArray.GetBoolArray(BuyPlayer); }
        set { PlayerPrefsArray.SetBoolArray(BuyPlayer, value); }
    }

    public bool[] _newDress
    {
        get { return PlayerPrefsArray.GetBoolArray(BuyDress); }
        set { PlayerPrefsArray.SetBoolArray(BuyDress, value); }
    }

    public int TotalDiamondsPick
    {
        get { return PlayerPrefs.GetInt("TotalDiamonds", 0); }
        set { PlayerPrefs.SetInt("TotalDiamonds", value); }
    }

    public int LastDayPlay
    {
        get { return PlayerPrefs.GetInt(lastDay, 0); }
        set { PlayerPrefs.SetInt(lastDay, value); }
    }

    public bool isChallengeComplete
    {
        get { return PlayerPrefsPlus.GetBool(isChallengeCompletePrefs, false); }
        set { PlayerPrefsPlus.SetBool(isChallengeCompletePrefs, value); }
    }

    public int currentAlphabetIndex
    {
        get { return PlayerPrefs.GetInt(_currentAlphabetIndex, 0); }
        set { PlayerPrefs.SetInt(_currentAlphabetIndex, value); }
    }

    public bool[] IsAlphabetPick
    {
        get { return PlayerPrefsArray.GetBoolArray(_IsAlphabetPick); }
        set { PlayerPrefsArray.SetBoolArray(_IsAlphabetPick, value); }
    }

    public int GetTodaysChallengedIndex
    {
        // Defaults to -1, so a missing key is distinct from challenge index 0.
        get { return PlayerPrefs.GetInt(GetCurrentChallenge, -1); }
        set { PlayerPrefs.SetInt(GetCurrentChallenge, value); }
    }


}
