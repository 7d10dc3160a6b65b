/*
 * Tests for the unicorn run, set off by a double tap, and for the panels that sell its charges.
 * With no charge a double tap opens a buy popup that stops time. With a charge the run starts,
 * hides the player model and runs on a timer, and a jetpack pickup ends it. The main-menu panel
 * sells charges, and five buys unlock Mission5.
 */
using UnityEngine;
using Xunit;

public class UnicornTests : GameTest
{
    [Fact]
    public void WithNoChargeTheBuyPopupStopsTimeUntilClosed()
    {
        Stats.CoinsCount = 700;
        Play();
        // Two taps a second apart do not count as a double tap; the third tap, right after the
        // second, does.
        Do("tap", "wait 1", "tap");
        Assert.Null(Active("UnicornPopUp"));
        Do("tap");
        Assert.NotNull(Active("UnicornPopUp"));
        // A timeScale of 0 stops the run, so z does not change during the wait.
        Assert.Equal(0, Time.timeScale);
        float z = Runner.transform.position.z;
        Do("wait 0.5");
        Assert.Equal(z, Runner.transform.position.z);

        // Each buy costs 300 coins: 700 pays for two charges, leaving 100. The third press shows
        // the not-enough-coins notice while the buy button stays.
        Do("click UnicornPopUpBuyBtn", "click UnicornPopUpBuyBtn", "click UnicornPopUpBuyBtn");
        Assert.Equal(2, Stats.UnicornPurchase);
        Assert.Equal(100, Stats.CoinsCount);
        Assert.NotNull(Active("UnicornPopUpNotEnoughCoins"));
        Assert.NotNull(Active("UnicornPopUpBuyBtn"));

        // Opening the store from the popup and then closing it returns to the HUD state.
        Do("click UnicornPopUpStore");
        Assert.Equal(GameManager.GameState.STORE, GameManager.Instance.currentState);
        Do("_StoreManagers.CloseStoreCallBack");
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);

        Do("click UnicornPopUpNotEnoughCoinsClose");
        Assert.Null(Active("UnicornPopUpNotEnoughCoins"));
        Do("click UnicornPopUpClose");
        Assert.Null(Active("UnicornPopUp"));
        // Closing the popup restores timeScale to 1 and the runner moves on.
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.2");
        Assert.True(Runner.transform.position.z > z);
    }

    [Fact]
    public void AChargeGivesATimedUnicornRun()
    {
        Stats.UnicornPurchase = 1;
        Play();
        Do("tap", "tap", "wait 1");
        // The double tap uses up the one charge. A second into the run the bar is between 0.85 and
        // 0.95, and the run has ended by 10.1 seconds.
        Assert.Equal(0, Stats.UnicornPurchase);
        Assert.True(PlayerPowerManager.instance.isUnicornRunPower);
        Assert.False(Runner.playerFBX.activeSelf);
        Assert.True(GamePlayManager.instance.unicornGirls[0].GetComponent<Animation>().IsPlaying("Flying"));
        float bar = HudController.Instance.doubleTapPowerBar.fillAmount;
        Assert.True(bar < 0.95f && bar > 0.85f);

        Do("wait 9.1");
        Assert.False(PlayerPowerManager.instance.isUnicornRunPower);
        Assert.True(Runner.playerFBX.activeSelf);
        Assert.Null(Active("UnicornPower"));
    }

    [Fact]
    public void AJetpackEndsTheUnicornRun()
    {
        Stats.UnicornPurchase = 1;
        Play();
        Do("tap", "tap");
        PowerUp(1);
        Do("wait 0.5");
        Assert.True(PlayerPowerManager.instance.isJetpackEnabled);
        // Picking up a jetpack during the unicorn run switches the unicorn power off.
        Assert.False(PlayerPowerManager.instance.isUnicornRunPower);
    }

    [Fact]
    public void MainMenuPanelSellsChargesAndFiveUnlockMission5()
    {
        Stats.CoinsCount = 1500;
        Do("MainMenuScreen.DoubleTapPowerCallBack");
        Assert.NotNull(Active("DoubleTapPanel"));
        // Five buys spend all 1500 coins, 300 each, and unlock Mission5 with the splash shown.
        for (int i = 0; i < 5; i++)
        {
            Do("click DoubleTapPanelBuyBtn");
        }
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission5"));
        Assert.Equal("0", TextOf("CoinsText"));
        Assert.True(MainMenuScreen.Instance.missionCompleteSplash.activeSelf);

        Do("click DoubleTapStoreBtn");
        Assert.Null(Active("DoubleTapPanel"));
        Stats.CoinsCount = 200;
        Do("MainMenuScreen.DoubleTapPowerCallBack");
        // Reopening the panel shows the current coin total.
        Assert.Equal("200", TextOf("DoubleTapPanelCoins"));
    }
}
