/*
 * Tests that saved progress survives a relaunch and that stats store their defaults. The first
 * test uses reflection to walk every public int property of DataManager and give each a distinct
 * value, counting up from 3. After a relaunch it expects the same values back in the same order.
 * The other two tests check first-read defaults and the Game save, load and reset calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class SavedProgressTests : GameTest
{
    [Fact]
    public void EveryPropertyIsStoredAndReadBack()
    {
        DataManager data = DataManager.data;
        // On a fresh start there is no challenge index (-1), music is on (1) and no players are
        // stored.
        Assert.Equal(-1, data.GetTodaysChallengedIndex);
        Assert.Equal(1, data.MusicIsOn);
        Assert.Empty(data.currentPlayer);
        int value = 3;
        foreach (PropertyInfo p in typeof(DataManager).GetProperties())
        {
            // FirstTimePlay is skipped because, as the asserts below show, it keeps only its first
            // assignment: setting 1 and then 2 reads back 1.
            if (p.PropertyType == typeof(int) && p.Name != "FirstTimePlay") p.SetValue(data, value++);
        }
        data.currentPlayer = new[] { true, false, true };
        data._newDress = new[] { false };
        data.isChallengeComplete = true;
        data.FirstTimePlay = 1;
        data.FirstTimePlay = 2;
        Stats.JetFlying_Value = 0.5f;
        Stats.FirstTimeDoubleTapIconShow = 4;
        Relaunch();

        data = DataManager.data;
        // The counter restarts at 3 so that, walking the properties in the same order, each one is
        // checked against the number it was given.
        value = 3;
        foreach (PropertyInfo p in typeof(DataManager).GetProperties())
        {
            if (p.PropertyType == typeof(int) && p.Name != "FirstTimePlay") Assert.Equal(value++, p.GetValue(data));
        }
        Assert.Equal(new[] { true, false, true }, data.currentPlayer);
        Assert.Equal(new[] { false }, data._newDress);
        Assert.True(data.isChallengeComplete);
        Assert.Equal(1, data.FirstTimePlay);
        Assert.Equal(0.5f, Stats.JetFlying_Value);
        Assert.Equal(4, Stats.FirstTimeDoubleTapIconShow);
    }

    [Fact]
    public void StatsWriteTheirDefaultOnFirstRead()
    {
        // Reading a stat whose key is absent returns 0 and stores that default, so the key exists
        // afterwards.
        Assert.False(PlayerPrefs.HasKey("firstTimeDoubleTapPower"));
        Assert.Equal(0, Stats.FirstTimeDoubleTapPower);
        Assert.True(PlayerPrefs.HasKey("firstTimeDoubleTapPower"));
        Assert.Equal(0f, Stats.DoubleCoins_Value);
        // Reading DoubleCoins_Value stores 0 under doubleCoinValue; the -1 fallback tells a stored
        // 0 apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("doubleCoinValue", -1));
    }

    [Fact]
    public void GameLoadsSavesAndResetsTheBestScore()
    {
        Game.bestScore = 70;
        Game.MegnetPowerCount = 2;
        Game.SaveGameSettings();
        Game.bestScore = 0;
        Game.MegnetPowerCount = 0;
        Game.LoadGameSettings();
        Assert.Equal(70, Game.bestScore);
        Assert.Equal(2, Game.MegnetPowerCount);
        // Reset writes 0 under the best-score key but leaves the saved magnet power count at 2.
        Game.Reset();
        Assert.Equal(0, PlayerPrefs.GetInt("Best Score", -1));
        Assert.Equal(2, PlayerPrefs.GetInt("Megnet Power"));
    }
}
