/*
 * Runs a store menu where coins buy upgrade steps for the magnet, jet and double-coin power-ups,
 * and where coin packs, ad removal and all power-ups are bought through InAppPurchases. Each
 * power-up's price is picked from six inspector values by how many times it has been bought, so
 * UpdatePowerUps must run before a price is compared; every buy method calls it first and again
 * after a purchase. A purchase raises the power-up's level in GameManager's stats by 0.167, lowers
 * the coin count, and writes the level, an accumulated duration or distance, and a price to
 * PlayerPrefs. When coins are short, a popup is shown for half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class _StoreManagers : BaseMenu
{
    #region MyRegion
    /// <summary>
    /// These three are only the fallbacks for the first PlayerPrefs read; after a purchase each
    /// holds the saved total.
    /// </summary>
    public float _FlyingTime = 0f;
    public float _MagnetsTime = 0f;
    public float _DoubleCoinsDistance = 10f;
    public float _ShieldTime = 0f;
    /// <summary>
    /// Prices of the first to sixth purchase, shared by all three power-ups; a click count from 0
    /// to 5 selects one.
    /// </summary>
    public int firstpowerClick = 0;
    public int secondPowerClick = 0;
    public int thirdPowerClick = 0;
    public int FourthPowerClick = 0;
    public int fivethPowerClick = 0;
    public int sixthPowerClick = 0;

    /// <summary>
    /// PlayerPrefs keys for the accumulated duration or distance of each power-up.
    /// </summary>
    private string FlyingTimeString = "Flying";
    private string MagnetTimeString = "MagnetTime";
    private string ShieldTimeString = "Shield";
    private string DoubleCoinsDistanceString = "DoubleCoins";

    /// <summary>
    /// PlayerPrefs keys under which a price is stored after each purchase.
    /// </summary>
    private string validMagnetToBuyString = "ValidCoinsToBuyMagnet";
    private string validFireEmojiToBuyString = "ValidcoinsToBuyFire";
    private string validShieldToBuyString = "ValidCoinstoButShield";
    private string validDoubleCoinDistanceToBuyString = "ValidCoinsToBuyDoubleCoins";

    /// <summary>
    /// PlayerPrefs keys under which each power-up's level, from 0 to about 1, is stored.
    /// </summary>
    private string SaveMagnetTime = " SMT";
    private string SaveFireEmojiTime = "SFET";
    private string SaveShieldTime = "SST";
    private string SaveDoubleCoinDistance = "SDCD";
    [HeaderAttribute("_____________________________")]
    [HeaderAttribute("Reference Images for Store")]
    public Image fireBar;
    public Image MagnetBar;
    public Image ShieldBar;
    public Image DoubleCoinsBar;

    public GameObject storeImage;
    public Text magnetCoinText;
    public Text doubleCoinText;
    public Text jetCoinText;
    public Text[] lifeTimecoins;
    public static _StoreManagers instance;
    /// <summary>
    /// Popup shown when coins are short; ShowPopUp hides it again.
    /// </summary>
    public GameObject notEnoughCoin;
    #endregion
    /// <summary>
    /// Fills texts, prices and bars as soon as the object wakes, so GameManager.Instance and its
    /// gameStats must already exist, and lifeTimecoins needs at least one entry.
    /// </summary>
    private void Awake()
    {
        UpdatePowerUps();
    }
    /// <summary>
    /// Prices are written into gameStats here, so a buy method reads the current price only after
    /// this has run.
    /// </summary>
    public void UpdatePowerUps()
    {
        lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString();
        MagnetPowerUpCoinUpgrade();
        DoubleCoinPowerUpCoinUpgrade();
        JetPowerUpCoinUpgrade();
        MagnetBar.fillAmount = GameManager.Instance.gameStats.Magnet_Value;
        fireBar.fillAmount = GameManager.Instance.gameStats.JetFlying_Value;
        DoubleCoinsBar.fillAmount = GameManager.Instance.gameStats.DoubleCoins_Value;
    }

    /// <summary>
    /// With a click count of 2 the magnet price becomes thirdPowerClick and is shown. A count
    /// outside 0 to 5 matches no case, leaving the earlier price and text in place.
    /// </summary>
    void MagnetPowerUpCoinUpgrade()
    {
        switch (GameManager.Instance.gameStats.MagnetPowerUpClickCount)
        {
            case 0:
                GameManager.Instance.gameStats.VALIDBuyMagnetCoins = firstpowerClick;
                magnetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                break;
            case 1:
                GameManager.Instance.gameStats.VALIDBuyMagnetCoins = secondPowerClick;
                magnetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                break;
            case 2:
                GameManager.Instance.gameStats.VALIDBuyMagnetCoins = thirdPowerClick;
                magnetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                break;
            case 3:
                GameManager.Instance.gameStats.VALIDBuyMagnetCoins = FourthPowerClick;
                magnetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                break;
            case 4:
                GameManager.Instance.gameStats.VALIDBuyMagnetCoins = fivethPowerClick;
                magnetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                break;
            case 5:
                GameManager.Instance.gameStats.VALIDBuyMagnetCoins = sixthPowerClick;
                magnetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                break;
        }
    }
    /// <summary>
    /// Same lookup as the magnet, driven by the double-coin click count.
    /// </summary>
    void DoubleCoinPowerUpCoinUpgrade()
    {
        switch (GameManager.Instance.gameStats.DoubleCoinPowerUpClickCount)
        {
            case 0:
                GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis = firstpowerClick;
                doubleCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                break;
            case 1:
                GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis = secondPowerClick;
                doubleCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                break;
            case 2:
                GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis = thirdPowerClick;
                doubleCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                break;
            case 3:
                GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis = FourthPowerClick;
                doubleCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                break;
            case 4:
                GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis = fivethPowerClick;
                doubleCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                break;
            case 5:
                GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis = sixthPowerClick;
                doubleCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                break;
        }
    }

    /// <summary>
    /// Same lookup as the magnet, driven by the jet click count.
    /// </summary>
    void JetPowerUpCoinUpgrade()
    {
        switch (GameManager.Instance.gameStats.JetPowerUpClickCount)
        {
            case 0:
                GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins = firstpowerClick;
                jetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                break;
            case 1:
                GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins = secondPowerClick;
                jetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                break;
            case 2:
                GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins = thirdPowerClick;
                jetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                break;
            case 3:
                GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins = FourthPowerClick;
                jetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                break;
            case 4:
                GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins = fivethPowerClick;
                jetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                break;
            case 5:
                GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins = sixthPowerClick;
                jetCoinText.text = string.Empty + GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void BuyMagnet()
    {
        // The balance is read first; UpdatePowerUps does not change it, only the price it is
        // compared against.
        int temp = GameManager.Instance.gameStats.CoinsCount;
        UpdatePowerUps();
        if (temp >= GameManager.Instance.gameStats.VALIDBuyMagnetCoins)
        {

            // Six steps of 0.167 reach about 1.002, so a seventh purchase is refused here; the
            // click counts 0 to 5 of the six allowed purchases line up with the six prices.
            if (GameManager.Instance.gameStats.Magnet_Value < 1)
            {
                GameManager.Instance.gameStats.Magnet_Value = GameManager.Instance.gameStats.Magnet_Value + 0.167f;
                MagnetBar.fillAmount = GameManager.Instance.gameStats.Magnet_Value;
                // The price comes off a local copy, which is written back to gameStats before
                // TotalCoinsUpdate passes the new count on.
                temp -= GameManager.Instance.gameStats.VALIDBuyMagnetCoins;
                GameManager.Instance.gameStats.MagnetPowerUpClickCount++;
                PlayerPrefs.SetFloat(SaveMagnetTime, GameManager.Instance.gameStats.Magnet_Value);
                GameManager.Instance.gameStats.CoinsCount = temp;
                GameManager.Instance.TotalCoinsUpdate(GameManager.Instance.gameStats.CoinsCount);
                // Refreshing after the click count rose moves the price to the next step, so the
                // price saved below belongs to the coming purchase, not the one just paid.
                UpdatePowerUps();
                // Adds one per purchase to the saved value and persists it.
                _MagnetsTime = PlayerPrefs.GetFloat(MagnetTimeString, _MagnetsTime) + 1;
                PlayerPrefs.SetFloat(MagnetTimeString, _MagnetsTime);
                PlayerPrefs.SetInt(validMagnetToBuyString, GameManager.Instance.gameStats.VALIDBuyMagnetCoins);
            }
            else return;
        }
        else
        {
            // Unity clamps Image.fillAmount to 0..1, so a level of about 1.002 reads back as
            // exactly 1; a full power-up then skips the popup even when coins are short.
            if (MagnetBar.fillAmount == 1f)
            {
                return;
            }

            notEnoughCoin.SetActive(true);
            // ShowPopUp is looked up by name and hides the popup half a second later.
            Invoke("ShowPopUp", 0.5f);
        }
    }

    public void BuyFlyingJet()
    {
        // Same flow as BuyMagnet, using the jet price, level and click count.
        int temp = GameManager.Instance.gameStats.CoinsCount;
        UpdatePowerUps();
        if (temp >= GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins)
        {
            // Refused once six purchases have pushed the level to about 1.002.
            if (GameManager.Instance.gameStats.JetFlying_Value < 1)
            {
                GameManager.Instance.gameStats.JetFlying_Value = GameManager.Instance.gameStats.JetFlying_Value + 0.167f;
                fireBar.fillAmount = GameManager.Instance.gameStats.JetFlying_Value;
                temp -= GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins;
                GameManager.Instance.gameStats.JetPowerUpClickCount++;
                // The click count has already risen, so this refresh and the later one both pick
                // the next price, which is what gets saved below.
                UpdatePowerUps();
                PlayerPrefs.SetFloat(SaveFireEmojiTime, GameManager.Instance.gameStats.JetFlying_Value);
                GameManager.Instance.gameStats.CoinsCount = temp;
                GameManager.Instance.TotalCoinsUpdate(GameManager.Instance.gameStats.CoinsCount);
                // Each jet purchase adds two to the saved flying time.
                _FlyingTime = PlayerPrefs.GetFloat(FlyingTimeString, _FlyingTime) + 2f;
                PlayerPrefs.SetFloat(FlyingTimeString, _FlyingTime);
                UpdatePowerUps();
                PlayerPrefs.SetInt(validFireEmojiToBuyString, GameManager.Instance.gameStats.VALIDBuyFlyingJetCoins);
            }
            else return;
        }
        else
        {
            // Clamped fill of a full jet level, so a full power-up shows no popup.
            if (fireBar.fillAmount == 1)
            {
                return;
            }
            notEnoughCoin.SetActive(true);
            Invoke("ShowPopUp", 0.5f);
        }
    }
    public void BuyDoubleCoins()
    {
        
        // Same flow as BuyMagnet, using the double-coin price, level and click count.
        int temp = GameManager.Instance.gameStats.CoinsCount;
        UpdatePowerUps();
        if (temp >= GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis)
        {

            // Refused once six purchases have pushed the level to about 1.002.
            if (GameManager.Instance.gameStats.DoubleCoins_Value < 1)
            {
                GameManager.Instance.gameStats.DoubleCoins_Value = GameManager.Instance.gameStats.DoubleCoins_Value + 0.167f;
                DoubleCoinsBar.fillAmount = GameManager.Instance.gameStats.DoubleCoins_Value;
                temp -= GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis;
                GameManager.Instance.gameStats.DoubleCoinPowerUpClickCount++;
                PlayerPrefs.SetFloat(SaveDoubleCoinDistance, GameManager.Instance.gameStats.DoubleCoins_Value);
                GameManager.Instance.gameStats.CoinsCount = temp;
                GameManager.Instance.TotalCoinsUpdate(GameManager.Instance.gameStats.CoinsCount);
                UpdatePowerUps();
                // Grows by two per purchase from the saved value, or from the inspector value before
                // any. From the default 10, three purchases save 16.
                _DoubleCoinsDistance = PlayerPrefs.GetFloat(DoubleCoinsDistanceString, _DoubleCoinsDistance) + 2f;
                PlayerPrefs.SetFloat(DoubleCoinsDistanceString, _DoubleCoinsDistance);
                // Saved after the refresh above, so this is the price of the next purchase.
                PlayerPrefs.SetInt(validDoubleCoinDistanceToBuyString, GameManager.Instance.gameStats.VALIDBuyDoubleCoinsDis);
            }
            else return;
        }
        else
        {
            // Clamped fill of a full double-coin level, so a full power-up shows no popup.
            if (DoubleCoinsBar.fillAmount == 1)
            {
                return;
            }
            notEnoughCoin.SetActive(true);
            Invoke("ShowPopUp", 0.5f);
        }
    }
    /// <summary>
    /// Only reached through the delayed Invoke by name in the buy methods.
    /// </summary>
    void ShowPopUp()
    {
        notEnoughCoin.SetActive(false);
    }
    /// <summary>
    /// Needs at least two lifeTimecoins entries; both show the same coin count, read when the store
    /// panel opens.
    /// </summary>
    public void StoreShowCallBack()
    {
        storeImage.gameObject.SetActive(true);
        lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString();
        lifeTimecoins[1].text = GameManager.Instance.gameStats.CoinsCount.ToString();
    }
    /// <summary>
    /// Refreshes both coin texts before the panel is hidden, so they match gameStats on the next
    /// opening.
    /// </summary>
    public void CrossStoreShowCallBack()
    {
        lifeTimecoins[0].text = GameManager.Instance.gameStats.CoinsCount.ToString();
        lifeTimecoins[1].text = GameManager.Instance.gameStats.CoinsCount.ToString();
        storeImage.gameObject.SetActive(false);
    }
    /// <summary>
    /// Pops the menu first, then passes the coin count to GameManager and redraws prices and bars.
    /// </summary>
    public void CloseStoreCallBack()
    {
        MenuManager.Instance.PopMenu();
        GameManager.Instance.TotalCoinsUpdate(GameManager.Instance.gameStats.CoinsCount);
        UpdatePowerUps();

    }
    /// <summary>
    /// The refresh shows whatever coin count gameStats holds when the purchase call returns.
    /// </summary>
    public void CoinsPack1CallBack()
    {
        InAppPurchases.Instance.CoinsPack1();
        UpdatePowerUps();
    }
    /// <summary>
    /// Same as CoinsPack1CallBack for the second pack.
    /// </summary>
    public void CoinsPack2CallBack()
    {
        InAppPurchases.Instance.CoinsPack2();
        UpdatePowerUps();
    }
    /// <summary>
    /// Same as CoinsPack1CallBack for the third pack.
    /// </summary>
    public void CoinsPack3CallBack()
    {
        InAppPurchases.Instance.CoinsPack3();
        UpdatePowerUps();
    }
    /// <summary>
    /// The refresh after ad removal redraws coins, prices and bars from gameStats.
    /// </summary>
    public void RemoveAds()
    {
        InAppPurchases.Instance.RemoveAds();
        UpdatePowerUps();
    }
   

    /// <summary>
    /// The refresh redraws bars and prices from whatever levels and click counts gameStats holds
    /// after the call returns.
    /// </summary>
    public void PurchaseAllPowerUpCallBack()
    {
        InAppPurchases.Instance.AllPowerUp();
        UpdatePowerUps();
    }
}
