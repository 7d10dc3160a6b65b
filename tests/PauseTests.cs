/*
 * Tests for the pause menu. Each case pauses a running game through the shared Pause helper, which
 * also checks the paused state. It then presses one of the menu's buttons and checks the game and
 * manager states that follow. Waits are placed to catch both the state just after the press and
 * its settled result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    /// <summary>
    /// The check matches the "(Clone)" name that Unity gives an instantiated prefab copy, so a
    /// scene object with the plain name would not count.
    /// </summary>
    static bool PauseScreenShown()
    {
        return Host.ActiveObjects().Any(o => o.name == "PauseScreen(Clone)");
    }

    void Pause()
    {
        Play();
        Do("click PauseBtn");
        Assert.Equal(Game.GameState.Pause, Game.gameState);
        // While paused, the player object is no longer active.
        Assert.Null(Active("Player"));
        Assert.True(PauseScreenShown());
    }

    [Fact]
    public void ResumeShowsThePlayerAndRunsOn()
    {
        Pause();
        float z = Runner.transform.position.z;
        Do("touch left", "wait 1", "click ResumeButton", "wait 0.3");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        // At 0.3 seconds after resuming the player is still hidden; it is back by 0.8 seconds and
        // has moved on in z meanwhile.
        Assert.Null(Active("Player"));
        Do("wait 0.5");
        Assert.NotNull(Active("Player"));
        Assert.True(Runner.transform.position.z > z);
        // The left touch made while paused is not applied, so the runner is still in lane 1.
        Assert.Equal(1, Runner.currentLane);
        Do("wait 0.5");
        Assert.False(PauseScreenShown());
    }

    [Fact]
    public void RestartStartsANewRun()
    {
        // Sound is switched off before the run so the check can show that the restarted run keeps
        // the mute setting.
        Stats.IsSoundOn = "False";
        Pause();
        Do("click RestartButton", "wait 0.5");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        // A z under 30 shows the runner went back near the start rather than running on.
        Assert.True(Runner.transform.position.z < 30);
        Assert.True(SoundManager.Instance.BGM.mute);
    }

    [Fact]
    public void MainMenuGoesHome()
    {
        Pause();
        // At 1.1 seconds the manager still reports the HUD state; by 1.3 it has switched to the
        // main menu.
        Do("click MainMenuButton", "wait 1.1");
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Do("wait 0.2");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.NotNull(Active("MainMenu"));
    }
}
