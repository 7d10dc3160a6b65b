/*
 * Checks several small game components in a running game: a letter pickup that a train reaches,
 * the run particles and the road shader offset, coin spin, where power-ups are laid, the object
 * kept across a restart, and SmoothRandom's drift.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
    [Fact]
    public void LetterMovesUpAndOnWhenATrainEntersIt()
    {
        Play();
        GameObject letter = _DailyChallengeManager.Instance.GetAlphabet();
        // The letter sits at z 1000 and the train is put 10 units short of it; after one frame the
        // test expects the letter lifted by 2 and pushed 4 further on, to (6, 2, 1004).
        letter.transform.position = new Vector3(6, 0, 1000);
        Reader.Frame();
        GameObject train = ObjectPoolingManager.instance.redTrainPool.GetObject();
        train.transform.position = new Vector3(6, 0, 990);
        Reader.Frame();
        Assert.Equal(new Vector3(6, 2, 1004), letter.transform.position);
    }

    [Fact]
    public void SmallPartsDoTheirWork()
    {
        // Before Play, no active object named EditorOnly may exist.
        Assert.Null(Active("EditorOnly"));
        ScriptDontDestory kept = ScriptDontDestory.Instance;
        Play();
        Find<AnimParticleScript>().animParticleFunc();
        Assert.NotNull(Active("RunParticle"));
        Material road = Find<SetShaderOffsets>().GetComponent<Renderer>().sharedMaterial;
        Assert.Equal(-0.002f, road.GetVector("_QOffset").y);

        GameObject coin = Pooled(ObjectPoolingManager.instance.coinPool, 100);
        Do("wait 0.5");
        // Half a second of spin is expected to turn the coin to 60 degrees about y, checked to
        // whole degrees.
        Assert.Equal(60f, coin.transform.eulerAngles.y, 0);

        GameManager.Instance.PowerUpCreate();
        float ahead = Host.ActiveObjects().Where(o => o.GetComponent<DestroyPowerUp>() != null).Max(o => o.transform.position.z);
        // The farthest power-up made is expected 200 units beyond the camera's z, to one decimal.
        Assert.Equal(Camera.main.transform.position.z + 200, ahead, 1);

        Do("click PauseBtn", "click RestartButton", "wait 0.5");
        // Restarting must keep the same persistent instance and must not add a second copy of it.
        Assert.Same(kept, ScriptDontDestory.Instance);
        Assert.Single(Host.ActiveObjects(), o => o.GetComponent<ScriptDontDestory>() != null);
    }

    [Fact]
    public void SmoothRandomChangesSmoothlyAndRepeats()
    {
        float first = SmoothRandom.Get(1);
        Vector3 v = SmoothRandom.GetVector3(1);
        Do("wait 1");
        Vector3 w = SmoothRandom.GetVector3(1);
        Assert.NotEqual(v, w);
        Assert.True((v - w).magnitude < 0.5f);
        // After one second of game time, Get(1) is expected back at its first value to two
        // decimals, while the vector has moved, but by less than 0.5.
        Assert.Equal(first, SmoothRandom.Get(1), 2);
    }
}
