/*
 * Tests for steering. They cover lane changes, jumps and rolls from swipes and touches, input
 * ignored while flying, swipe direction by drag angle, and the camera following the runner. Lane 0
 * sits at x -6 and lane 2 at x 6.
 */
using UnityEngine;
using Xunit;

public class SteerTests : GameTest
{
    [Fact]
    public void SwipesChangeLanesJumpAndRoll()
    {
        PlayerScript.instance = null; // as on a first launch: no runner has woken yet
        Do("touch left");
        // A touch made before any runner exists must not throw.
        Assert.DoesNotContain("Exception", Output.ToString());
        Play();
        Do("swipe left", "wait 0.3");
        Assert.Equal(0, Runner.currentLane);
        Assert.Equal(-6f, Runner.transform.position.x, 3);

        // A further left swipe in lane 0 keeps the runner there, so lanes do not wrap.
        Do("swipe left");
        Assert.Equal(0, Runner.currentLane);

        Do("touch right", "touch right", "wait 0.5");
        Assert.Equal(2, Runner.currentLane);
        Assert.Equal(6f, Runner.transform.position.x, 3);

        // A jump lifts the runner above 2. A down swipe drops it straight to the ground and starts
        // the Roll animation, and the roll ends within a second.
        Do("swipe up", "wait 0.2");
        Assert.True(Runner.transform.position.y > 2);
        Do("swipe down", "wait 0.1");
        Assert.Equal(0f, Runner.transform.position.y);
        Assert.True(Runner.isRolling);
        Assert.True(Runner.playerFBX.GetComponent<Animation>().IsPlaying("Roll"));
        Do("wait 1");
        Assert.False(Runner.isRolling);
    }

    [Fact]
    public void NoJumpOrRollWhileFlyingOrUntilLanding()
    {
        Play();
        PowerUp(1);
        Do("wait 1");
        Assert.True(PlayerPowerManager.instance.isJetpackEnabled);
        float height = Runner.transform.position.y;
        // While flying, both swipes are ignored: the height is unchanged and there is no roll.
        Do("swipe up", "swipe down", "wait 0.1");
        Assert.Equal(height, Runner.transform.position.y);
        Assert.False(Runner.isRolling);

        PlayerPowerManager.instance.DisableJetPack();
        // Just after the jetpack ends, the just-turned-off flag is still set and a down swipe
        // gives no roll.
        Do("wait 0.2", "swipe up", "swipe down");
        Assert.True(PlayerPowerManager.instance.isJetPackJustTurnedOff);
        Assert.False(Runner.isRolling);
    }

    // Under 45 degrees from the left is left, 45 to 135 up or down, beyond right. Drags under 20
    // pixels move nothing.
    [Theory]
    [InlineData(-100, 90, 0, false)]
    [InlineData(100, 90, 2, false)]
    [InlineData(-100, -50, 0, false)]
    [InlineData(-100, -150, 1, true)]
    [InlineData(10, 10, 1, false)]
    public void SwipeAngles(float dx, float dy, int lane, bool roll)
    {
        Play();
        // A press at (600, 300), one frame, then a release at the offset point make a single drag.
        Host.Mouse(new Vector2(600, 300), true, false);
        Reader.Frame();
        Host.Mouse(new Vector2(600 + dx, 300 + dy), false, true);
        Do("wait 0.1");
        // For example, dx -100 with dy -150 is steeper than 45 degrees, so it rolls and stays in
        // lane 1, while dx 10 with dy 10 is too short to count.
        Assert.Equal(lane, Runner.currentLane);
        Assert.Equal(0f, Runner.transform.position.y);
        Assert.Equal(roll, Runner.isRolling);
    }

    [Fact]
    public void CameraFollowsTheRunner()
    {
        Play();
        Transform camera = Camera.main.transform;
        // The camera stays 12 behind the runner in z and follows it sideways towards the right
        // lane.
        Assert.Equal(Runner.transform.position.z - 12, camera.position.z, 2);
        Do("swipe right", "wait 2");
        Assert.True(camera.position.x > 4);
        Assert.Equal(Runner.transform.position.z - 12, camera.position.z, 2);
    }
}
