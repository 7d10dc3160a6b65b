/*
 * Tests for launch and for starting a run: first-launch defaults, how saved progress shows on the
 * main menu, and what Play does. Saved values are written through Stats and PlayerPrefs before
 * Relaunch is called, so the menu reads them as it would on a real start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstLaunchLocksMissionsAndStartsAnalytics()
    {
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        // A first launch stores every mission key from Mission0 to Mission9 as locked.
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal("locked", PlayerPrefs.GetString("Mission" + i));
        }
        Assert.Equal("0", TextOf("CoinsText"));
        // Analytics logs a session start and a Main Menu screen view.
        Assert.Contains("start session", Output.ToString());
        Assert.Contains("screen Main Menu", Output.ToString());
        // With no unlocked mission, the mission button's scale transition stays disabled.
        Assert.False(Active("MissionBtn").GetComponent<TransitionScale>().enabled);
    }

    [Fact]
    public void LaunchShowsSavedProgress()
    {
        Stats.CoinsCount = 50;
        Stats.HighScore = 120;
        Stats.PlayerSelect = 2;
        Stats.IsSoundOn = "False";
        // With Mission3 unlocked, the launch enables the mission button's scale transition and
        // shows the completion splash, and Mission3 still reads Unlocked afterwards.
        PlayerPrefs.SetString("Mission3", "Unlocked");
        PlayerPrefs.SetString("Mission4", "Completed");
        Relaunch();

        Assert.Equal("50", TextOf("CoinsText"));
        Assert.Equal("120", TextOf("BestText"));
        Assert.Equal("120", TextOf("HighScoreText"));
        MainMenuScreen menu = MainMenuScreen.Instance;
        // PlayerSelect 2 picks the third colour texture for the shown player.
        Assert.Same(menu.Colors[2], menu.CurrentPlayerActive.mainTexture);
        Assert.True(SoundManager.Instance.BGM.mute);
        Assert.Same(menu._SoundOffSprite, menu._SoundImage.sprite);
        Assert.True(menu.missionBtn.GetComponent<TransitionScale>().enabled);
        Assert.True(menu.missionCompleteSplash.activeSelf);
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission3"));

        Do("MainMenuScreen.Sound");
        Assert.False(SoundManager.Instance.BGM.mute);
        Assert.Equal("True", Stats.IsSoundOn);
    }

    [Fact]
    public void PlayStartsTheRun()
    {
        // 1.5 seconds after Play, the HUD and player are active and the menu is gone. Four
        // platforms are laid and the runner is past z 50.
        Do("click PlayBtn", "wait 1.5");

        Assert.Contains("interstitial shown", Output.ToString());
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Assert.True(Active("HUD") != null && Active("Player") != null && Active("MainMenu") == null);
        Assert.Equal(4, Host.ActiveObjects().Count(o => o.name == "Platform(Clone)"));
        Assert.True(Runner.transform.position.z > 50);
    }

    [Fact]
    public void PlayShowsNoAdOnceAdsAreRemovedAndOnlyStartsFromTheMainMenu()
    {
        // With ads removed, Play pressed from the store screen leaves the state at Start. Only
        // after the store is closed does Play start the run, and no interstitial for scene 0 is
        // logged.
        Stats.RemoveAds = "True";
        Do("MainMenuScreen.StoreCallBack", "MainMenuScreen.PlayButtonClicked");
        Assert.Equal(Game.GameState.Start, Game.gameState);

        Do("_StoreManagers.CloseStoreCallBack", "MainMenuScreen.PlayButtonClicked");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.DoesNotContain("scene 0", Output.ToString());
    }
}
