/*
 * Checks how obstacles end or spare a run: a train or barricade in the runner's lane ends it,
 * rolling and jetpack flight pass obstacles, a jump clears a small barricade, and a side hit
 * returns the runner to its lane. It also walks from game over through restart and back home.
 * Obstacles are copies of each pool's first prefab, placed a few units ahead of the runner.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    /// <summary>
    /// The first prefab the pool is set up with; Place copies it instead of drawing an object from
    /// the pool.
    /// </summary>
    static GameObject Prefab(ObjectPooling pool)
    {
        return pool.objectToPool[0];
    }

    [Fact]
    public void TrainEndsTheRunThenRestartAndHome()
    {
        Play();
        Place(Prefab(ObjectPoolingManager.instance.greenTrainPool), 5);
        Do("wait 0.3");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        Assert.True(Runner.playerFBX.GetComponent<Animation>().IsPlaying("DeathOne"));
        int score = GamePlayGUI.instance.score;
        Assert.True(score > 0);
        Assert.Equal(score, Stats.HighScore);
        // The crash sets the game-over state at once, but the game-over screen is only expected
        // after a further second.
        Assert.Null(Active("GameOver"));
        Do("wait 1");
        Assert.Equal(GameManager.GameState.GameOver, GameManager.Instance.currentState);

        Do("click RestartBtn", "wait 0.5");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        // Half a second after restart the runner must already be past z 10, so the new run is
        // moving.
        Assert.True(Runner.transform.position.z > 10);
        Assert.False(ScriptDontDestory.Instance.checkFromGameOver);

        Place(Prefab(ObjectPoolingManager.instance.redTrainPool), 5);
        Do("wait 1.5", "click HomeBtn", "wait 0.1");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.Equal(Game.GameState.Start, Game.gameState);
        // Going home removes the active Player object, and the best score shown is the first run's
        // score.
        Assert.Null(Active("Player"));
        Assert.Equal(score.ToString(), TextOf("BestText"));
    }

    [Fact]
    public void LowerScoreKeepsTheHighScore()
    {
        Stats.HighScore = 5000;
        Play();
        Place(Prefab(ObjectPoolingManager.instance.smallBarigadePool), 5);
        Do("wait 0.3");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        // The preset 5000 is above this short run's score, so it stays the high score.
        Assert.Equal(5000, Stats.HighScore);
    }

    [Fact]
    public void RollingPassesUnderALargeBarricadeAndFlyingPassesEverything()
    {
        Play();
        Place(Prefab(ObjectPoolingManager.instance.largeBarigadePool), 8);
        // Rolling under the large barricade 8 units ahead keeps the run going.
        Do("swipe down", "wait 0.3");
        Assert.Equal(Game.GameState.Playing, Game.gameState);

        // Power-up 1 is collected here and its effect is ended later by DisableJetPack; while it
        // lasts, all three obstacle kinds 10 units ahead are passed.
        PowerUp(1);
        Do("wait 0.5");
        foreach (ObjectPooling pool in new[] { ObjectPoolingManager.instance.largeBarigadePool, ObjectPoolingManager.instance.smallBarigadePool, ObjectPoolingManager.instance.slantTrainPool })
        {
            Place(Prefab(pool), 10);
        }
        Do("wait 0.6");
        Assert.Equal(Game.GameState.Playing, Game.gameState);

        PlayerPowerManager.instance.DisableJetPack();
        // The 1.5 seconds let the runner come back down before the same barricade now ends the
        // run.
        Do("wait 1.5");
        Place(Prefab(ObjectPoolingManager.instance.largeBarigadePool), 8);
        Do("wait 0.3");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
    }

    [Fact]
    public void JumpClearsASmallBarricade()
    {
        Play();
        Place(Prefab(ObjectPoolingManager.instance.smallBarigadePool), 12);
        Do("swipe up", "wait 0.6");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }

    [Fact]
    public void SideColliderSendsTheRunnerBack()
    {
        Play();
        // The train is put 8 units behind, in lane 0; moving left into its side is expected to
        // send the runner back to lane 1 at x 0 without ending the run.
        Place(Prefab(ObjectPoolingManager.instance.redTrainPool), -8, 0);
        Do("swipe left", "wait 0.3");
        Assert.Equal(1, Runner.currentLane);
        Assert.Equal(0f, Runner.transform.position.x, 2);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
    }
}
