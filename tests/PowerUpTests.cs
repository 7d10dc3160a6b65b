/*
 * Tests for the pickup power-ups, granted through the shared PowerUp helper by index: the asserts
 * show 0 gives the magnet, 1 the jetpack and 2 double coins. Each test starts a run, grants a
 * power and waits. It then checks the power manager's flags, the HUD fill bars and the coin
 * counts. Saved upgrade values are written to PlayerPrefs before Play so the run starts with them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PowerUpTests : GameTest
{
    /// <summary>
    /// Reads the fill amount of the HUD power bar at the given index; the tests expect it to fall
    /// from 1 towards 0 as a power's time runs down.
    /// </summary>
    static float Bar(int index)
    {
        return HudController.Instance.fillBar[index].fillAmount;
    }

    [Fact]
    public void MagnetPullsCoinsAndEndsOnItsTimer()
    {
        Play();
        PowerUp(0);
        Do("wait 0.5");
        Assert.True(PlayerPowerManager.instance.isMagnetEnabled);
        Assert.NotNull(Active("MagnetText"));
        // Half a second in, the bar has dropped just below full but is still above 0.8.
        Assert.True(Bar(0) < 1 && Bar(0) > 0.8f);

        // The coin goes in a lane other than the runner's, so collecting it shows the magnet
        // pulled it in rather than the runner running into it.
        GameObject coin = Pooled(ObjectPoolingManager.instance.coinPool, 15, Runner.currentLane == 0 ? 1 : 0);
        Do("wait 0.5");
        Assert.False(coin.activeSelf);
        Assert.Equal(1, Stats.CoinsCount);

        // The magnet label is gone by 3 seconds after pickup, while the power itself lasts until
        // about 7.5 seconds.
        Do("wait 2");
        Assert.Null(Active("MagnetText"));
        Do("wait 4.5");
        Assert.False(PlayerPowerManager.instance.isMagnetEnabled);
        Assert.True(Bar(0) < 0.05f);
    }

    [Fact]
    public void MagnetTimeGrowsWithTheStoreUpgrade()
    {
        // With upgrade level 3 saved, the magnet is still on at 9 seconds and off by 10.5, longer
        // than the 7.5 seconds of the plain run above.
        PlayerPrefs.SetFloat("MagnetTime", 3);
        Play();
        PowerUp(0);
        Do("wait 9");
        Assert.True(PlayerPowerManager.instance.isMagnetEnabled);
        Do("wait 1.5");
        Assert.False(PlayerPowerManager.instance.isMagnetEnabled);
    }

    [Fact]
    public void JetpackFliesOverTrainsWithACoinTrailUntilItsTimeEnds()
    {
        // With a saved flying level of 2, the jetpack has ended by 9.5 seconds after pickup, and
        // the runner is back on the ground 1.5 seconds later.
        PlayerPrefs.SetFloat("Flying", 2);
        Play();
        PowerUp(1);
        Do("wait 1.5");
        Assert.True(PlayerPowerManager.instance.isJetpackEnabled);
        Assert.Equal(30f, Runner.transform.position.y);
        Assert.True(Runner.jetPackObject.activeSelf);
        // Trail coins are the only ones at height 30, the flying height, so counting coins at
        // exactly that y picks out the trail.
        Assert.True(Host.ActiveObjects().Count(o => o.name == "Coin(Clone)" && o.transform.position.y == 30) > 5);
        Assert.True(Stats.CoinsCount > 0);

        // A red train is placed 10 ahead; the game is still playing a second later, which shows
        // the flying runner passed over it.
        Place(ObjectPoolingManager.instance.redTrainPool.objectToPool[0], 10);
        Do("wait 1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.True(Bar(3) < 1);

        Do("wait 7");
        Assert.False(PlayerPowerManager.instance.isJetpackEnabled);
        Do("wait 1.5");
        Assert.Equal(0f, Runner.transform.position.y);
        Assert.False(Runner.jetPackObject.activeSelf);
        Assert.Equal(0, Host.ActiveObjects().Count(o => o.name == "Coin(Clone)" && o.transform.position.y == 30));
    }

    [Fact]
    public void AJetpackEndedEarlyStopsItsCoinTrail()
    {
        // A large upper-coin count makes the trail long, so finding no trail coins two seconds
        // after DisableJetPack shows the rest of the trail was stopped.
        GameManager.Instance.numberOfUpperCoins = 100;
        Play();
        PowerUp(1);
        Do("wait 0.5");
        PlayerPowerManager.instance.DisableJetPack();
        Do("wait 2");
        Assert.Equal(0, Host.ActiveObjects().Count(o => o.name == "Coin(Clone)" && o.transform.position.y == 30));
    }

    [Fact]
    public void MissionsUnlockAfterThreeMagnetsOrThreeDoubleCoins()
    {
        Play();
        for (int i = 0; i < 3; i++)
        {
            // Mission2 must still be locked before the first, second and third rounds; after the
            // third round both Mission2 and Mission6 are unlocked.
            Assert.Equal("locked", PlayerPrefs.GetString("Mission2"));
            PowerUp(0);
            PowerUp(2, 16);
            Do("wait 0.6");
        }
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission2"));
        Assert.Equal("Unlocked", PlayerPrefs.GetString("Mission6"));
        Assert.True(ScriptDontDestory.Instance.missionCompleteCheck);
    }
}
