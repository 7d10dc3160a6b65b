/*
 * Tests for the menu's outside services and sounds: the back key and exit popup, sound toggles,
 * both sound managers, rewarded videos, leaderboard and store links, and tutorial arrows. Many
 * steps call a screen method by name through Do. They then search the captured Output text for the
 * log lines those service calls leave.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : GameTest
{
    [Fact]
    public void BackOpensTheExitPopupWithAnInterstitial()
    {
        // On the main menu the back key opens the exit popup and logs an interstitial for scene 3;
        // answering no returns to the main menu.
        Do("key escape");
        Assert.Equal(GameManager.GameState.ExitPopUp, GameManager.Instance.currentState);
        Assert.Contains("interstitial shown for scene 3", Output.ToString());
        Do("ExitMenuScript.ExitNoCallBack");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.NotNull(Active("MainMenu"));

        // During a run the back key leaves the HUD state unchanged. After pausing and going back
        // to the main menu, back followed by yes requests quitting.
        Do("MainMenuScreen.PlayButtonClicked", "key escape");
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Do("click PauseBtn", "click MainMenuButton", "wait 1.5", "key escape", "ExitMenuScript.ExitYesCallBack");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void SoundToggleMutesAndIsRemembered()
    {
        SoundManager sound = SoundManager.Instance;
        // At launch the BGM source holds the menu music clip and is playing.
        Assert.Same(sound.bgm, sound.BGM.clip);
        Assert.True(sound.BGM.isPlaying);
        // Each Sound call flips mute on all three sources together and saves the setting as the
        // string True or False.
        Do("MainMenuScreen.Sound");
        Assert.True(sound.BGM.mute && sound.oneshot.mute && sound.otherLoop.mute);
        Assert.Equal("False", Stats.IsSoundOn);
        Do("MainMenuScreen.Sound");
        Assert.False(sound.BGM.mute || sound.oneshot.mute || sound.otherLoop.mute);
        Assert.Equal("True", Stats.IsSoundOn);

        // A third toggle leaves sound off, and the relaunched manager must restore it as muted.
        Do("MainMenuScreen.Sound");
        Relaunch();
        Assert.True(SoundManager.Instance.BGM.mute);
    }

    [Fact]
    public void RunSoundsPlayOnTheirSources()
    {
        Play();
        SoundManager sound = SoundManager.Instance;
        Do("swipe up");
        // The jump plays as a one-shot on the oneshot source. The jetpack pickup then loops its
        // power sound on otherLoop and leaves the music volume at 1.
        Assert.Same(sound._jumpSound, sound.oneshot.lastOneShot);
        Do("wait 1");
        PowerUp(1);
        Do("wait 0.5");
        Assert.Same(sound.unicornPowerUpSound, sound.otherLoop.clip);
        Assert.True(sound.otherLoop.isPlaying);
        Assert.Equal(1f, sound.BGM.volume);
    }

    [Fact]
    public void EffectsManagerPlaysAndMutesForPause()
    {
        // _SoundManager has its own sources: jump and slide set the clip of _audioSource, while
        // coin and tick sounds go out as one-shots.
        _SoundManager effects = _SoundManager.Instance;
        Assert.Same(effects.MenuSounds, effects.BG_Source.clip);
        effects.Play_Gameplay_Sound();
        Assert.Same(effects._gameplaySounds, effects.BG_Source.clip);
        effects.JumpSound();
        Assert.Same(effects._jumpSound, effects._audioSource.clip);
        effects.SlideSound();
        Assert.Same(effects._SlideSound, effects._audioSource.clip);
        effects.CoinPickUp();
        Assert.Same(effects._coinsPickIp, effects._audioSource.lastOneShot);
        effects.TickSound();
        Assert.Same(effects.tickSound, effects.TickAudioSource.lastOneShot);
        // The argument is read as a bool: both true and False are accepted, while yes is rejected
        // as an unknown command.
        Do("_SoundManager.Pause_Resume_GameplaySounds true", "_SoundManager.Pause_Resume_GameplaySounds yes");
        Assert.True(effects._audioSource.mute && effects.BG_Source.mute);
        // Pausing mutes the effects and music sources but not the tick source.
        Assert.False(effects.TickAudioSource.mute);
        Assert.Contains("Unknown command: _SoundManager.Pause_Resume_GameplaySounds yes", Output.ToString());
        Do("_SoundManager.Pause_Resume_GameplaySounds False");
        Assert.False(effects._audioSource.mute || effects.BG_Source.mute);
    }

    [Fact]
    public void RewardedVideoPaysOrSaysNoneIsReady()
    {
        // Two rewarded videos pay 200 coins each, 400 in all, and the coin text shows the total.
        Do("MainMenuScreen.RewardedBtnClick", "MainMenuScreen.RewardedBtnClick");
        Assert.Equal(400, Stats.CoinsCount);
        Assert.Equal("400", TextOf("CoinsText"));

        // The static flag is restored in finally, so a failed assert cannot leave videos
        // unavailable for later tests.
        ConsoliAds.rewardedVideoAvailable = false;
        try
        {
            Do("MainMenuScreen.RewardedBtnClick");
            Assert.NotNull(Active("NoVideoPopUp"));
            Do("wait 0.4");
            // Without a video a popup appears and is hidden again within 0.4 seconds, and no coins
            // are paid.
            Assert.Null(Active("NoVideoPopUp"));
            Assert.Equal(400, Stats.CoinsCount);
        }
        finally
        {
            ConsoliAds.rewardedVideoAvailable = true;
        }
    }

    [Fact]
    public void LeaderboardSignInLinksAndRemoveAds()
    {
        // Sign-in is reported as not available, the high-score call logs a score of 500 against
        // the leaderboard id, and the ads call logs an interstitial for scene 0.
        Do("LeaderBoardTest.OnGPSSignInClicked", "LeaderBoardTest.OnGPSHighScoreClicked", "LeaderBoardTest.OnGPSShowScoreClicked", "LeaderBoardTest.ShowConsoliAds");
        string output = Output.ToString();
        Assert.Contains("sign-in is not available", output);
        Assert.Contains("YOUR_LEADERBOARD_ID: 500", output);
        Assert.Contains("interstitial shown for scene 0", output);

        // The like and more-games buttons open store URLs. The remove-ads purchase fails with a
        // declined payment, so RemoveAds stays False.
        Do("click LeaderboardBtn", "click LikeBtn", "click MoreGamesBtn", "MainMenuScreen.RemoveAdsCallBack");
        output = Output.ToString();
        Assert.Contains("leaderboard default", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", output);
        Assert.Contains("removeads', PurchaseFailureReason: PaymentDeclined", output);
        Assert.Equal("False", Stats.RemoveAds);
    }

    [Fact]
    public void TutorialArrowsHideAfterTwoSecondsUntilTurnedOff()
    {
        Play();
        // After the slide call both the up and down arrows are shown; one second later none of the
        // three arrows is shown.
        Do("TutorialManager.JumpText", "wait 1", "TutorialManager.SlideText", "TutorialManager.TiltLeftRight");
        Assert.NotNull(Active("UpArrow"));
        Assert.NotNull(Active("DownArrow"));
        Do("wait 1");
        Assert.Null(Active("UpArrow"));
        Assert.Null(Active("DownArrow"));
        Assert.Null(Active("LeftRightArrows"));

        // Turning the tutorial off is kept across a relaunch, after which JumpText shows no arrow.
        Do("TutorialManager.TutorailOff");
        Relaunch();
        Play();
        Do("TutorialManager.JumpText");
        Assert.Null(Active("UpArrow"));
    }
}
