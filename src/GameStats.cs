/*
 * Exposes persisted player values as properties backed by PlayerPrefs. Each getter writes a
 * default when its key is missing, then rereads the stored value into a private field and returns
 * it; each setter updates the field and writes the key straight away. Reads therefore follow
 * PlayerPrefs, not the field, so a change made elsewhere through the same key shows on the next
 * read.
 */
using UnityEngine;

public class GameStats : MonoBehaviour
{
    /// <summary>
    /// Cache for CoinsCount; every read of the property refreshes it from PlayerPrefs.
    /// </summary>
    private int coins;
    

    int level2ItemLocked;
    int highScore;
    



    int magnetpowerupclickCount;
    /// <summary>
    /// Default 0, but written on the first read, so HasKey is true from then on even though nothing
    /// was ever set.
    /// </summary>
    public int MagnetPowerUpClickCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("magnetpowerupclickCount"))
            {
                PlayerPrefs.SetInt("magnetpowerupclickCount", 0);
            }
            // Reading back after the default write means the field never serves as the source of
            // truth.
            this.magnetpowerupclickCount = PlayerPrefs.GetInt("magnetpowerupclickCount");
            return this.magnetpowerupclickCount;
        }
        set
        {
            // Written through with no range check, so negative values persist as given;
            // PlayerPrefs.Save is not called here, so the value reaches disk when Unity saves
            // preferences, such as on quit.
            this.magnetpowerupclickCount = value;
            PlayerPrefs.SetInt("magnetpowerupclickCount", value);
        }
    }

    int doublecoinpowerupclickcount;
    /// <summary>
    /// Same default-on-read pattern under its own key, yielding 0 until set.
    /// </summary>
    public int DoubleCoinPowerUpClickCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("doublecoinpowerupclickcount"))
            {
                PlayerPrefs.SetInt("doublecoinpowerupclickcount", 0);
            }
            this.doublecoinpowerupclickcount = PlayerPrefs.GetInt("doublecoinpowerupclickcount");
            return this.doublecoinpowerupclickcount;
        }
        set
        {
            this.doublecoinpowerupclickcount = value;
            PlayerPrefs.SetInt("doublecoinpowerupclickcount", value);
        }
    }
    int jetpowerupclickcount;
    /// <summary>
    /// Same pattern again under key jetpowerupclickcount.
    /// </summary>
    public int JetPowerUpClickCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("jetpowerupclickcount"))
            {
                PlayerPrefs.SetInt("jetpowerupclickcount", 0);
            }
            this.jetpowerupclickcount = PlayerPrefs.GetInt("jetpowerupclickcount");
            return this.jetpowerupclickcount;
        }
        set
        {
            this.jetpowerupclickcount = value;
            PlayerPrefs.SetInt("jetpowerupclickcount", value);
        }
    }

    int playerSelect;
    /// <summary>
    /// Int under key playerSelect, 0 until set.
    /// </summary>
    public int PlayerSelect
    {
        get
        {
            if (!PlayerPrefs.HasKey("playerSelect"))
            {
                PlayerPrefs.SetInt("playerSelect", 0);
            }
            this.playerSelect = PlayerPrefs.GetInt("playerSelect");
            return this.playerSelect;
        }
        set
        {
            this.playerSelect = value;
            PlayerPrefs.SetInt("playerSelect", value);
        }
    }

    int unicornpurchase;
    /// <summary>
    /// GameManager.UnicornActiveOnDoubleTap treats this as the stored unicorn count and removes one
    /// per activation, each decrement written to PlayerPrefs at once.
    /// </summary>
    public int UnicornPurchase
    {
        get
        {
            if (!PlayerPrefs.HasKey("unicornpurchase"))
            {
                PlayerPrefs.SetInt("unicornpurchase", 0);
            }
            this.unicornpurchase = PlayerPrefs.GetInt("unicornpurchase");
            return this.unicornpurchase;
        }
        set
        {
            this.unicornpurchase = value;
            PlayerPrefs.SetInt("unicornpurchase", value);
        }
    }

    /// <summary>
    /// Stored under key coins with no clamp, so any int assigned is kept as given.
    /// </summary>
    public int CoinsCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("coins"))
            {
                PlayerPrefs.SetInt("coins", 0);
            }
            this.coins = PlayerPrefs.GetInt("coins");
            return this.coins;
        }
        set
        {
            this.coins = value;
            PlayerPrefs.SetInt("coins", value);
        }
    }
   
    /// <summary>
    /// Key highScore is separate from the Best Score key behind Game.bestScore, so the two values
    /// are independent.
    /// </summary>
    public int HighScore
    {
        get
        {
            if (!PlayerPrefs.HasKey("highScore"))
            {
                PlayerPrefs.SetInt("highScore", 0);
            }
            this.highScore = PlayerPrefs.GetInt("highScore");
            return this.highScore;
        }
        set
        {
            this.highScore = value;
            PlayerPrefs.SetInt("highScore", value);
        }
    }
    int gameOverLeave;
    int homeleave;
    string removeAds;
    /// <summary>
    /// Text flag rather than bool, defaulting to "False"; GameManager.Update compares it with
    /// exactly "False", so any other text, including "false", counts as ads removed there.
    /// </summary>
    public string RemoveAds
    {
        get
        {
            if (!PlayerPrefs.HasKey("removeAds"))
            {
                PlayerPrefs.SetString("removeAds", "False");
            }
            this.removeAds = PlayerPrefs.GetString("removeAds");
            return this.removeAds;
        }
        set
        {
            this.removeAds = value;
            PlayerPrefs.SetString("removeAds", value);
        }
    }
   

    string issoundon;
    /// <summary>
    /// Text flag defaulting to "True", written on first read like the int properties.
    /// </summary>
    public string IsSoundOn
    {
        get
        {
            if (!PlayerPrefs.HasKey("issoundon"))
            {
                PlayerPrefs.SetString("issoundon", "True");
            }
            this.issoundon = PlayerPrefs.GetString("issoundon");
            return this.issoundon;
        }
        set
        {
            this.issoundon = value;
            PlayerPrefs.SetString("issoundon", value);
        }
    }

    int rewardDailyChallenge;
    public int FirstTimeDoubleTapPower
    {
        get
        {
            if (!PlayerPrefs.HasKey("firstTimeDoubleTapPower"))
            {
                PlayerPrefs.SetInt("firstTimeDoubleTapPower", 0);
            }
            // Uses the field firstTimeDoubleTapPower declared lower in the class; C# allows a
            // field to be used before its declaration.
            this.firstTimeDoubleTapPower = PlayerPrefs.GetInt("firstTimeDoubleTapPower");
            return this.firstTimeDoubleTapPower;
        }
        set
        {
            this.firstTimeDoubleTapPower = value;
            PlayerPrefs.SetInt("firstTimeDoubleTapPower", value);
        }
    }
    int firsttimeDoubleTapIconShow;
    public int FirstTimeDoubleTapIconShow
    {
        get
        {
            if (!PlayerPrefs.HasKey("firsttimeDoubleTapIconShow"))
            {
                PlayerPrefs.SetInt("firsttimeDoubleTapIconShow", 0);
            }
            this.firsttimeDoubleTapIconShow = PlayerPrefs.GetInt("firsttimeDoubleTapIconShow");
            return this.firsttimeDoubleTapIconShow;
        }
        set
        {
            this.firsttimeDoubleTapIconShow = value;
            PlayerPrefs.SetInt("firsttimeDoubleTapIconShow", value);
        }
    }

    /// <summary>
    /// Backed by rewardDailyChallenge, declared above FirstTimeDoubleTapPower; its key is
    /// independent of getRewardDailyChallenge below.
    /// </summary>
    public int RewardDailyChallenge
    {
        get
        {
            if (!PlayerPrefs.HasKey("rewardDailyChallenge"))
            {
                PlayerPrefs.SetInt("rewardDailyChallenge", 0);
            }
            this.rewardDailyChallenge = PlayerPrefs.GetInt("rewardDailyChallenge");
            return this.rewardDailyChallenge;
        }
        set
        {
            this.rewardDailyChallenge = value;
            PlayerPrefs.SetInt("rewardDailyChallenge", value);
        }
    }


   
    int firstTimeDoubleTapPower;

    int getRewardDailyChallenge;
    public int GetRewardDailyChallenge
    {
        get
        {
            if (!PlayerPrefs.HasKey("getRewardDailyChallenge"))
            {
                PlayerPrefs.SetInt("getRewardDailyChallenge", 0);
            }
            this.getRewardDailyChallenge = PlayerPrefs.GetInt("getRewardDailyChallenge");
            return this.getRewardDailyChallenge;
        }
        set
        {
            this.getRewardDailyChallenge = value;
            PlayerPrefs.SetInt("getRewardDailyChallenge", value);
        }
    }
    int validBuyMagnetCoins;
    /// <summary>
    /// The three VALIDBuy properties each use their own key with default 0.
    /// </summary>
    public int VALIDBuyMagnetCoins
    {
        get
        {
            if (!PlayerPrefs.HasKey("validBuyMagnetCoins"))
            {
                PlayerPrefs.SetInt("validBuyMagnetCoins", 0);
            }
            this.validBuyMagnetCoins = PlayerPrefs.GetInt("validBuyMagnetCoins");
            return this.validBuyMagnetCoins;
        }
        set
        {
            this.validBuyMagnetCoins = value;
            PlayerPrefs.SetInt("validBuyMagnetCoins", value);
        }
    }

    int validBuyFlyingJetCoins;
    public int VALIDBuyFlyingJetCoins
    {
        get
        {
            if (!PlayerPrefs.HasKey("validBuyFlyingJetCoins"))
            {
                PlayerPrefs.SetInt("validBuyFlyingJetCoins", 0);
            }
            this.validBuyFlyingJetCoins = PlayerPrefs.GetInt("validBuyFlyingJetCoins");
            return this.validBuyFlyingJetCoins;
        }
        set
        {
            this.validBuyFlyingJetCoins = value;
            PlayerPrefs.SetInt("validBuyFlyingJetCoins", value);
        }
    }
    int validBuyDoubleCoinsDis;
    public int VALIDBuyDoubleCoinsDis
    {
        get
        {
            if (!PlayerPrefs.HasKey("validBuyDoubleCoinsDis"))
            {
                PlayerPrefs.SetInt("validBuyDoubleCoinsDis", 0);
            }
            this.validBuyDoubleCoinsDis = PlayerPrefs.GetInt("validBuyDoubleCoinsDis");
            return this.validBuyDoubleCoinsDis;
        }
        set
        {
            this.validBuyDoubleCoinsDis = value;
            PlayerPrefs.SetInt("validBuyDoubleCoinsDis", value);
        }
    }
    float magnetValue;
    /// <summary>
    /// Returns 0 until the setter stores a float; JetFlying_Value and DoubleCoins_Value below
    /// behave the same way.
    /// </summary>
    public float Magnet_Value
    {
        get
        {
            if (!PlayerPrefs.HasKey("magnetValue"))
            {
                PlayerPrefs.SetInt("magnetValue", 0);
            }
            this.magnetValue = PlayerPrefs.GetFloat("magnetValue");
            return this.magnetValue;
        }
        set
        {
            this.magnetValue = value;
            PlayerPrefs.SetFloat("magnetValue", value);
        }
    }

    float jetValue;
    public float JetFlying_Value
    {
        get
        {
            if (!PlayerPrefs.HasKey("jetValue"))
            {
                PlayerPrefs.SetInt("jetValue", 0);
            }
            this.jetValue = PlayerPrefs.GetFloat("jetValue");
            return this.jetValue;
        }
        set
        {
            this.jetValue = value;
            PlayerPrefs.SetFloat("jetValue", value);
        }
    }
    float doubleCoinValue;
    public float DoubleCoins_Value
    {
        get
        {
            if (!PlayerPrefs.HasKey("doubleCoinValue"))
            {
                PlayerPrefs.SetInt("doubleCoinValue", 0);
            }
            this.doubleCoinValue = PlayerPrefs.GetFloat("doubleCoinValue");
            return this.doubleCoinValue;
        }
        set
        {
            this.doubleCoinValue = value;
            PlayerPrefs.SetFloat("doubleCoinValue", value);
        }
    }

    void Start ()
    {       

	}
}
