/*
 * Drives the daily word challenge through the game: picking letters during runs, the reward panel
 * with its countdown to midnight and its claim button, and the next word and reward step once the
 * day changes. Letters are forced into pickup by placing each one 4 units ahead of the runner and
 * waiting.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyTests : GameTest
{
    /// <summary>
    /// Every active object whose name starts with Letter and that has an Image, in the order
    /// Host.ActiveObjects gives them.
    /// </summary>
    static Image[] Letters()
    {
        return Host.ActiveObjects().Where(o => o.name.StartsWith("Letter") && o.GetComponent<Image>() != null).Select(o => o.GetComponent<Image>()).ToArray();
    }

    // The countdown on screen, in seconds.
    static int Countdown()
    {
        // The text is read as hours, minutes and seconds split by " : "; for example 23 : 59 : 10
        // gives 23*3600 + 59*60 + 10 = 86350.
        int[] parts = TextOf("TimerText").Split(" : ").Select(int.Parse).ToArray();
        return parts[0] * 3600 + parts[1] * 60 + parts[2];
    }

    // Picks up the rest of the day's letters, each laid ahead of the runner as the track lays them
    // (a letter already picked gives nothing, and the next call tries the next one).
    void CollectWord()
    {
        // Ten tries at most, stopping early once the manager reports the challenge complete;
        // GetAlphabet can give null, as it does once the word is done, and then nothing is placed.
        for (int i = 0; i < 10 && !_DailyChallengeManager.Instance.isChallengeComplete; i++)
        {
            GameObject letter = _DailyChallengeManager.Instance.GetAlphabet();
            if (letter != null) letter.transform.position = Runner.transform.position + new Vector3(0, 0, 4);
            Do("wait 0.2");
        }
    }

    [Fact]
    public void LettersArePickedDuringRunsAndTheWordPaysOnce()
    {
        Play();
        GameObject letter = _DailyChallengeManager.Instance.GetAlphabet();
        // The first letter handed out is named by its index, 0.
        Assert.Equal("0", letter.name);
        letter.transform.position = Runner.transform.position + new Vector3(0, 0, 4);
        Do("wait 0.2");
        Assert.NotNull(Active("LetterPopUp"));
        // Only the first of the three letters is marked picked; its tile turns green while the
        // next stays grey.
        Assert.Equal(new[] { true, false, false }, DataManager.data.IsAlphabetPick);
        Assert.Equal("GreenR", Letters()[0].sprite.name);
        Assert.Equal("GreyU", Letters()[1].sprite.name);
        Do("wait 2.5");
        Assert.Null(Active("LetterPopUp"));

        CollectWord();
        Assert.True(DataManager.data.isChallengeComplete);
        Assert.True(ScriptDontDestory.Instance.isDailyTaskComplete);
        Assert.Equal(1, Stats.GetRewardDailyChallenge);
        Assert.Null(_DailyChallengeManager.Instance.GetAlphabet());

        Do("click PauseBtn", "click MainMenuButton", "wait 1.5");
        Assert.True(Active("DailyChallengeBtn").GetComponent<TransitionScale>().enabled);
        Do("MainMenuScreen.DailyChallengeBtnCallBack");
        Assert.Equal("1000", TextOf("RewardText"));
        Assert.NotNull(Active("Day1Tick"));
        Assert.Null(Active("RewardLock"));
        Assert.NotNull(Active("DailyTimer"));
        Do("wait 0.2");
        // The countdown should be the seconds left until midnight, within 2 seconds of lag: at
        // 10:00:00 that is 86400 - 36000 = 50400.
        Assert.InRange(86400 - (int)DateTime.Now.TimeOfDay.TotalSeconds - Countdown(), 0, 2);

        Do("click RewardBtn");
        Assert.Equal(1000, Stats.CoinsCount);
        // Claiming pays 1000 coins and moves the reward step from 1 to 2.
        Assert.Equal(2, Stats.RewardDailyChallenge);
        Assert.Null(Active("RewardBtn"));
        Do("wait 1.1");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.Equal("1000", TextOf("CoinsText"));
        Do("MainMenuScreen.DailyChallengeBtnCallBack", "wait 0.2");
        int shown = Countdown();
        Do("wait 3");
        // The shown countdown must fall by exactly 3 over 3 seconds of game time.
        Assert.Equal(shown - 3, Countdown());

        Do("DailyMissionPanelScript.CloseDailyChallengeBtn", "MainMenuScreen.PlayButtonClicked", "click PauseBtn", "click MainMenuButton", "wait 1.5");
        // With the reward claimed, the daily button's scale animation stays off after returning to
        // the menu.
        Assert.False(Active("DailyChallengeBtn").GetComponent<TransitionScale>().enabled);
    }

    [Fact]
    public void ANewDayBringsTheNextWordAndTheNextRewardStep()
    {
        Play();
        CollectWord();
        // Setting the last play day to yesterday makes the relaunch treat today as a new day.
        DataManager.data.LastDayPlay = DateTime.Now.DayOfYear - 1;
        Relaunch();
        Do("MainMenuScreen.DailyChallengeBtnCallBack");
        Assert.Equal(1, DataManager.data.GetTodaysChallengedIndex);
        // The second word has four letters and starts incomplete, with its reward locked.
        Assert.Equal(4, Letters().Length);
        Assert.False(DataManager.data.isChallengeComplete);
        Assert.NotNull(Active("RewardLock"));
        Assert.Equal("1000", TextOf("RewardText"));

        Do("DailyMissionPanelScript.CloseDailyChallengeBtn", "MainMenuScreen.PlayButtonClicked", "wait 1");
        CollectWord();
        Assert.Equal(2, Stats.GetRewardDailyChallenge);
        Assert.Equal(1, Stats.RewardDailyChallenge);

        // Reward step 7 with the last of four letters unpicked: finishing the word is expected to
        // wrap the step back to 1, and claiming it still pays 1000.
        Stats.GetRewardDailyChallenge = 7;
        DataManager.data.IsAlphabetPick = new[] { true, true, true, false };
        DataManager.data.isChallengeComplete = false;
        Relaunch();
        Play();
        CollectWord();
        Assert.Equal(1, Stats.GetRewardDailyChallenge);
        Do("click PauseBtn", "click MainMenuButton", "wait 1.5", "MainMenuScreen.DailyChallengeBtnCallBack");
        Assert.Equal("1000", TextOf("RewardText"));
        int coins = Stats.CoinsCount;
        Do("click RewardBtn");
        Assert.Equal(coins + 1000, Stats.CoinsCount);
    }
}
