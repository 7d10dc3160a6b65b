/*
 * Tests for the run itself: score and speed steps by distance, the new-high-score banner, and coin
 * collection with and without double coins. RunAt moves the runner to a z position and runs one
 * frame, so distance-driven settings update without playing through the whole stretch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
    /// <summary>
    /// Only z is changed, keeping lane and height, and one frame is run so the speed and view
    /// checks see the values for the new distance.
    /// </summary>
    void RunAt(float z)
    {
        Vector3 p = Runner.transform.position;
        Runner.transform.position = new Vector3(p.x, p.y, z);
        Reader.Frame();
    }

    [Fact]
    public void ScoreIsTheDistanceAndSpeedStepsUp()
    {
        Play();
        // Collisions are turned off so no obstacle can end the run while the runner is moved far
        // ahead.
        GamePlayManager.instance.player.GetComponent<CharacterController>().detectCollisions = false;
        Camera camera = Camera.main;
        // The score text is the runner's z cut to an integer, minus 2; for example, a runner at z
        // 57.3 shows 55.
        Assert.Equal(((int)Runner.transform.position.z - 2).ToString(), TextOf("ScoreText"));
        Assert.Equal(40, Runner.speed);

        // Passing 3000, 6000, 9000 and 14000 each adds 5 to the speed, from 40 up to 60, shortens
        // the camera's far clip plane and brings the fog closer.
        RunAt(3010);
        Assert.Equal(45, Runner.speed);
        Assert.Equal(200, camera.farClipPlane);
        RunAt(6010);
        Assert.Equal(50, Runner.speed);
        Assert.Equal(150, camera.farClipPlane);
        Assert.Equal(120.6f, RenderSettings.fogStartDistance);
        RunAt(9010);
        Assert.Equal(55, Runner.speed);
        Assert.Equal(140, camera.farClipPlane);
        RunAt(14010);
        Assert.Equal(60, Runner.speed);
        Assert.Equal(135, camera.farClipPlane);
        Assert.Equal(100.6f, RenderSettings.fogStartDistance);
        Assert.Equal(145.6f, RenderSettings.fogEndDistance);
    }

    [Fact]
    public void NewHighScoreBannerShowsOnceWhenTheSavedScoreIsPassed()
    {
        // A saved best of 60 is passed after about 1.5 seconds of running. The banner is hidden
        // again by 3.1 seconds, and the one-time flag stays set so it is not shown twice.
        Stats.HighScore = 60;
        Play();
        Assert.Null(Active("NewHighScore"));
        Do("wait 1.5");
        Assert.NotNull(Active("NewHighScore"));
        Do("wait 1.6");
        Assert.Null(Active("NewHighScore"));
        Assert.True(GamePlayGUI.instance.oneTimeShowHighScoreText);
    }

    [Fact]
    public void CoinsCountOnceOrTwiceWithDoubleCoinsAndAreSaved()
    {
        Play();
        // A coin placed 3 ahead is collected within 0.1 seconds and counts 1 in the run, in the
        // saved total and in the coin text.
        GameObject coin = Pooled(ObjectPoolingManager.instance.coinPool, 3);
        Do("wait 0.1");
        Assert.False(coin.activeSelf);
        Assert.Equal(1, GamePlayGUI.instance.coinsCollected);
        Assert.Equal(1, Stats.CoinsCount);
        Assert.Equal("1", TextOf("CoinText"));

        PowerUp(2);
        Do("wait 0.5");
        Assert.True(PlayerPowerManager.instance.isDoubleCoinsEnabled);
        Assert.NotNull(Active("DoubleCoinsText"));
        Pooled(ObjectPoolingManager.instance.coinPool, 3);
        Do("wait 0.1");
        // With double coins on, one more coin adds 2, taking both counts from 1 to 3.
        Assert.Equal(3, GamePlayGUI.instance.coinsCollected);
        Assert.Equal(3, Stats.CoinsCount);
        // Double coins has ended within 7.6 seconds of pickup.
        Do("wait 7");
        Assert.False(PlayerPowerManager.instance.isDoubleCoinsEnabled);
    }
}
