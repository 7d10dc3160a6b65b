using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game HUD: the power-up bars (fillBar 0 magnet, 2 double coins, 3 jetpack), the unicorn
/// bar and popups, and the pause button.
/// </summary>
public class HudController : BaseMenu
{
    public static HudController Instance;

    public Image[] fillBar;
    public Image doubleTapPowerBar;
    public GameObject magnetText;
    public GameObject text2x;
    public GameObject doubleTapPower;
    public GameObject doubleTapSpriteAnim;
    public GameObject dailyChallengePopUp;
    // The unicorn buy popup, the object with DoubleTapPowerController.
    public GameObject doubleTapBuyerPopUp;
    public GameObject pauseScreenPrefab;

    void Awake()
    {
        Instance = this;
    }

    // Each bar drains by units a frame while its power lasts.
    public void ShowMagnetPowerUpBar(float units)
    {
        fillBar[0].fillAmount -= units;
    }

    public void ShowDoubleCoinsPowerUpBar(float units)
    {
        fillBar[2].fillAmount -= units;
    }

    public void ShowFlyingPowerUpBar(float units)
    {
        fillBar[3].fillAmount -= units;
    }

    public void ShowDoubleTapPowerUpBar(float units)
    {
        doubleTapPowerBar.fillAmount -= units;
    }

    /// <summary>
    /// Game time stops while the popup is open; its close sets Time.timeScale back to 1.
    /// </summary>
    public void DoubleTapBuyerPopUpActive()
    {
        doubleTapBuyerPopUp.SetActive(true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Hides the playing objects and brings forward a new pause screen; the pause screen destroys
    /// itself after each use.
    /// </summary>
    public void PauseBtnCallBack()
    {
        if (Game.gameState != Game.GameState.Playing)
            return;

        Game.gameState = Game.GameState.Pause;
        GamePlayManager.instance.player.SetActive(false);
        Instantiate(pauseScreenPrefab).GetComponent<PauseScreenScript>().BringItForward();
    }
}
