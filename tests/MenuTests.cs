/*
 * Exercises the menu screens with coins set directly on the game stats: the store's power-up price
 * ladder and the durations it saves, in-app purchases with payments refused or accepted, buying
 * and selecting characters, and claiming mission rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StoreClimbsThePriceLadderAndTheMainMenuFollows()
    {
        Stats.CoinsCount = 350;
        Do("MainMenuScreen.StoreCallBack");
        // The first magnet step costs 100: 350 becomes 250, the bar fills to one sixth (0.167) and
        // MagnetTime becomes 1, while the next step is priced 200.
        Assert.Equal("100", TextOf("MagnetPrice"));
        Do("_StoreManagers.BuyMagnet");
        Assert.Equal(250, Stats.CoinsCount);
        Assert.Equal(0.167f, Stats.Magnet_Value, 3);
        Assert.Equal(0.167f, Active("MagnetBar").GetComponent<Image>().fillAmount, 3);
        Assert.Equal(1f, PlayerPrefs.GetFloat("MagnetTime"));
        Assert.Equal("200", TextOf("MagnetPrice"));
        Assert.Equal("250", GameManager.Instance.total_Coins_Text_MainMenu.text);
        Assert.Equal("250", TextOf("StoreCoins"));

        Do("_StoreManagers.BuyMagnet", "_StoreManagers.BuyMagnet");
        // The second step costs 200 and leaves 50, too little for the third, so that purchase is
        // refused with the not-enough-coins notice, which hides again within 0.6 seconds.
        Assert.Equal(50, Stats.CoinsCount);
        Assert.NotNull(Active("StoreNotEnoughCoins"));
        Do("wait 0.6");
        Assert.Null(Active("StoreNotEnoughCoins"));

        Stats.CoinsCount = 300;
        Do("_StoreManagers.BuyFlyingJet", "_StoreManagers.BuyDoubleCoins");
        // From 300 coins, the first jetpack and double-coin steps take 100 each; their saved
        // durations start at 2 and 12, and the jetpack's next step is priced 200.
        Assert.Equal(2f, PlayerPrefs.GetFloat("Flying"));
        Assert.Equal(12f, PlayerPrefs.GetFloat("DoubleCoins"));
        Assert.Equal(100, Stats.CoinsCount);
        Assert.Equal("200", TextOf("JetPrice"));
        Assert.Equal("100", TextOf("StoreCoins"));

        Do("_StoreManagers.CloseStoreCallBack");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.Equal("100", TextOf("CoinsText"));

        // A later launch goes on from the saved durations.
        Relaunch();
        Stats.CoinsCount = 2000;
        Do("MainMenuScreen.StoreCallBack", "_StoreManagers.BuyMagnet", "_StoreManagers.BuyFlyingJet", "_StoreManagers.BuyDoubleCoins");
        // After relaunch the purchases build on the saved values: Flying goes from 2 to 4,
        // DoubleCoins from 12 to 14, and MagnetTime reaches 3 on the third magnet step.
        Assert.Equal(3f, PlayerPrefs.GetFloat("MagnetTime"));
        Assert.Equal(4f, PlayerPrefs.GetFloat("Flying"));
        Assert.Equal(14f, PlayerPrefs.GetFloat("DoubleCoins"));
    }

    [Fact]
    public void StoreRefusesAFullBarQuietly()
    {
        // A magnet bar already past full after six purchases: buying again takes no coins, and
        // with no coins it shows no notice either.
        Stats.Magnet_Value = 1.002f;
        Stats.MagnetPowerUpClickCount = 6;
        Stats.CoinsCount = 10000;
        Do("MainMenuScreen.StoreCallBack", "_StoreManagers.BuyMagnet");
        Assert.Equal(10000, Stats.CoinsCount);
        Stats.CoinsCount = 0;
        Do("_StoreManagers.BuyMagnet");
        Assert.Null(Active("StoreNotEnoughCoins"));
    }

    [Fact]
    public void InAppButtonsGoThroughTheBillingStandInWhichAnswersUnpaid()
    {
        Do("MainMenuScreen.StoreCallBack", "_StoreManagers.CoinsPack1CallBack", "_StoreManagers.RemoveAds", "_StoreManagers.PurchaseAllPowerUpCallBack");
        // With payments refused by default, none of the three purchases grants coins, removes ads
        // or fills the magnet bar, and the failure reasons are printed.
        Assert.Equal(0, Stats.CoinsCount);
        Assert.Equal("False", Stats.RemoveAds);
        Assert.Equal(0f, Stats.Magnet_Value);
        Assert.Contains("OnPurchaseFailed", Output.ToString());
        Assert.Contains("PaymentDeclined", Output.ToString());
    }

    [Fact]
    public void PaidPurchasesAreProcessed()
    {
        // The acceptance flag is static and shared with later tests, so finally resets it even if
        // a command throws.
        UnityEngine.Purchasing.UnityPurchasing.paymentsAccepted = true;
        try
        {
            Do("MainMenuScreen.StoreCallBack", "_StoreManagers.CoinsPack2CallBack", "_StoreManagers.PurchaseAllPowerUpCallBack", "_StoreManagers.RemoveAds");
        }
        finally
        {
            UnityEngine.Purchasing.UnityPurchasing.paymentsAccepted = false;
        }
        // Together the accepted purchases leave 30000 coins, unlock Mission8, fill the jetpack bar
        // to 1 with Flying at 14, and remove ads.
        Assert.Equal(30000, Stats.CoinsCount);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission8"));
        Assert.Equal(1f, Stats.JetFlying_Value);
        Assert.Equal(14f, PlayerPrefs.GetFloat("Flying"));
        Assert.Equal("True", Stats.RemoveAds);

        // With ads removed, neither the store nor the exit popup shows an interstitial.
        Do("_StoreManagers.CloseStoreCallBack", "MainMenuScreen.StoreCallBack", "_StoreManagers.CloseStoreCallBack", "key escape");
        Assert.Equal(GameManager.GameState.ExitPopUp, GameManager.Instance.currentState);
        // Output holds every line printed since the game started, so the one match allowed was
        // printed before ads were removed.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output.ToString(), "interstitial shown"));
    }

    [Fact]
    public void CharacterSelectionBuysWithCoinsOrSaysThereAreTooFew()
    {
        Stats.CoinsCount = 700;
        Do("MainMenuScreen.CharacterSelectCallBack", "Character_Selection.OnButtonPress Next");
        Assert.NotNull(Active("BuyBtn"));
        // Next shows character 1, priced 500 and wearing texture Colors[1].
        Assert.Equal("500", TextOf("CharacterPrice"));
        Character_Selection characters = Find<Character_Selection>();
        Assert.Same(characters.Colors[1], characters.CurrentPlayerActive.mainTexture);

        Do("Character_Selection.OnButtonPress Next", "Character_Selection.OnButtonPress Play");
        // Character 2 costs more than the 700 coins held, so Play only shows the notice and spends
        // nothing.
        Assert.NotNull(Active("CharacterNotEnoughCoins"));
        Assert.Equal(700, Stats.CoinsCount);
        Do("wait 0.6");
        Assert.Null(Active("CharacterNotEnoughCoins"));

        Do("Character_Selection.OnButtonPress Previous", "Character_Selection.OnButtonPress Play");
        // Back on character 1, Play buys it for 500, leaving 200, selects it and returns to the
        // main menu.
        Assert.Equal(200, Stats.CoinsCount);
        Assert.Equal(1, Stats.PlayerSelect);
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.Equal("200", TextOf("CoinsText"));

        Do("MainMenuScreen.CharacterSelectCallBack", "Character_Selection.OnButtonPress Next");
        Assert.Equal("200", TextOf("CharacterCoins"));
        // Character 1 is owned now, so it offers Select instead of Buy, and choosing it charges
        // nothing.
        Assert.NotNull(Active("SelectBtn"));
        Do("Character_Selection.OnButtonPress Play");
        Assert.Equal(200, Stats.CoinsCount);

        Do("MainMenuScreen.CharacterSelectCallBack", "Character_Selection.HomeBtn");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        // Leaving by the home button keeps the earlier selection.
        Assert.Equal(1, Stats.PlayerSelect);
    }

    [Fact]
    public void MissionsShowTheirStateAndPayOnce()
    {
        PlayerPrefs.SetString("Mission3", "Unlocked");
        PlayerPrefs.SetString("Mission4", "Completed");
        Do("MainMenuScreen.MissionsBtnCallBack");
        // Mission0 is still locked and its reward button is disabled, Mission3 can be claimed, and
        // Mission4, already completed, shows a tick instead of a button.
        Assert.False(Active("Mission0Coins").GetComponent<Button>().interactable);
        Assert.True(Active("Mission3Coins").GetComponent<Button>().interactable);
        Assert.Null(Active("Mission4Coins"));
        Assert.NotNull(Active("Mission4Tick"));

        Do("click Mission0Coins", "click Mission3Coins");
        // The click on the disabled button pays nothing; Mission3 pays 400 and becomes Completed.
        Assert.Equal(400, Stats.CoinsCount);
        Assert.Equal("Completed", PlayerPrefs.GetString("Mission3"));
        Assert.Null(Active("Mission3Coins"));
        Assert.NotNull(Active("Mission3Tick"));
        // With the only unlocked reward claimed, the main menu's mission button stops its scale
        // animation.
        Assert.False(MainMenuScreen.Instance.missionBtn.GetComponent<TransitionScale>().enabled);

        Do("MissionsPanel.HomeBtnCallBack");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.Equal("400", TextOf("CoinsText"));

        PlayerPrefs.SetString("Mission5", "Unlocked");
        Do("MainMenuScreen.MissionsBtnCallBack");
        // A mission unlocked while the panel is closed shows as claimable the next time the panel
        // opens.
        Assert.True(Active("Mission5Coins").GetComponent<Button>().interactable);
    }
}
