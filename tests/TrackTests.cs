/*
 * Tests for the track: platforms recycled ahead of the runner, blocks with coins, trains and
 * power-ups, obstacles returned to their pool, and lane mirroring of blocks. Count tallies active
 * objects by exact name, so only instantiated copies with the (Clone) suffix are counted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
    static int Count(string name)
    {
        return Host.ActiveObjects().Count(o => o.name == name);
    }

    [Fact]
    public void TrackIsRecycledAheadWithBlocksPowerUpsAndMovingTrains()
    {
        Play();
        // Collisions are off so the runner survives 12 seconds of whatever blocks are spawned.
        GamePlayManager.instance.player.GetComponent<CharacterController>().detectCollisions = false;
        Do("wait 12");

        float runner = Runner.transform.position.z;
        GameObject[] platforms = Host.ActiveObjects().Where(o => o.name == "Platform(Clone)").ToArray();
        Assert.Equal(4, platforms.Length);
        // There are still four platforms after 12 seconds, and the farthest is over 150 ahead of
        // the runner, so they are reused rather than added.
        Assert.True(platforms.Max(p => p.transform.position.z) > runner + 150);
        Assert.True(Count("FirstBlock(Clone)") == 1 && Host.ActiveObjects().Count(o => o.name.StartsWith("Block")) > 3);
        Assert.True(Count("Coin(Clone)") > 0 && Host.ActiveObjects().Count(o => o.tag == "Train") > 0);
        Assert.True(Host.ActiveObjects().Count(o => o.GetComponent<DestroyPowerUp>() != null) <= 1);
        // The farthest moving train is used; in half a second it must move 10 towards the runner,
        // which is 20 per second.
        GameObject moving = Host.ActiveObjects().Where(o => o.name == "MovingTrain(Clone)").OrderBy(o => o.transform.position.z).Last();
        float z = moving.transform.position.z;
        Do("wait 0.5");
        Assert.Equal(z - 10, moving.transform.position.z, 1);
    }

    [Fact]
    public void ObstaclesBehindTheCameraGoBackToThePool()
    {
        Play();
        // A small barricade 5 ahead in lane 0 is passed within 2 seconds. Once it is behind the
        // camera it is disabled and is the next object the pool hands out.
        GameObject barricade = Pooled(ObjectPoolingManager.instance.smallBarigadePool, 5, 0);
        Do("wait 2");
        Assert.False(barricade.activeSelf);
        Assert.Same(barricade, ObjectPoolingManager.instance.smallBarigadePool.GetObject());
    }

    [Fact]
    public void BlockMirrorsLanesAtRandomAndKeepsOneColourPerTrain()
    {
        Play();
        // Limiting the choice to the first block prefab gives every generated block the same
        // layout, so only mirroring can change the train lanes.
        BlockManager.instance.testBlocks = new[] { BlockManager.instance.blockPrefabs[0] };
        bool mirrored = false, straight = false;
        for (int i = 0; i < 8; i++)
        {
            // Each block goes a further 1000 out so its trains can be told apart from earlier ones
            // by z.
            BlockManager.instance.GenerateBlock(new Vector3(0, 0, 1000 * (i + 1)));
            Do("wait 0.1");
            GameObject[] trains = Host.ActiveObjects().Where(o => o.tag == "Train" && o.transform.position.z > 1000 * (i + 1)).ToArray();
            GameObject[] pair = trains.Where(o => o.name != "SlantTrain(Clone)").ToArray();
            Assert.Equal(2, pair.Length);
            // The two non-slant trains share one name, so a pair has one colour; over eight tries
            // at least one pair must fall on each side of x 0.
            Assert.Equal(pair[0].name, pair[1].name);
            mirrored |= pair[0].transform.position.x > 0;
            straight |= pair[0].transform.position.x < 0;
        }
        Assert.True(mirrored && straight);
    }
}
