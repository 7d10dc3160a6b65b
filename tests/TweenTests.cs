/*
 * Tests for the transition components: the menu's side-button slide, TransitionMove timing by
 * tween type, reversing, scale and rotate curves, and the easing functions. Move builds a bare
 * tween that moves x from 0 to 100 with no extra parameters and a completion listener, so each
 * test can count completions.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class TweenTests : GameTest
{
    [Fact]
    public void MenuButtonSlidesTheSideButtonsOutAndBack()
    {
        RectTransform like = (RectTransform)Active("LikeBtn").transform;
        // The slide finishes within 0.4 seconds: it is partway at 0.1 and at x 0 by 0.4, and a
        // second press returns it to -200.
        Do("MainMenuScreen.MenuBtnCallBack", "wait 0.1");
        Assert.True(like.anchoredPosition.x > -200 && like.anchoredPosition.x < 0);
        Do("wait 0.3");
        Assert.Equal(0f, like.anchoredPosition.x);
        Do("MainMenuScreen.MenuBtnCallBack", "wait 0.4");
        Assert.Equal(-200f, like.anchoredPosition.x);
        Assert.NotNull(Active("LikeBtn").GetComponent<TransitionMove>());
    }

    static TransitionMove Move(TweenType type, bool oneTime, float delay, UnityAction complete)
    {
        // The object gets a RectTransform so that X can read its anchored position.
        TransitionMove move = new GameObject("Tween", typeof(RectTransform)).AddComponent<TransitionMove>();
        move.type = type;
        move.oneTime = oneTime;
        move.delay = delay;
        move.from = new Vector2(0, 0);
        move.to = new Vector2(100, 0);
        move.transitionParams = new TransitionParams[0];
        move.completeAction = new UnityEvent();
        move.completeAction.AddListener(complete);
        return move;
    }

    static float X(TransitionMove move)
    {
        return ((RectTransform)move.transform).anchoredPosition.x;
    }

    [Fact]
    public void OnceLoopAndPingPongWithDelayAndOneTime()
    {
        int once = 0, loops = 0, turns = 0, single = 0;
        TransitionMove onceMove = Move(TweenType.Once, false, 0.5f, () => once++);
        TransitionMove loopMove = Move(TweenType.Loop, false, 0, () => loops++);
        TransitionMove pingPong = Move(TweenType.PingPong, false, 0, () => turns++);
        TransitionMove oneTime = Move(TweenType.Loop, true, 0, () => single++);
        // Half a second in, the delayed Once tween has not moved and the looping one is about
        // halfway, so one pass takes about a second.
        Do("wait 0.5");
        Assert.Equal(0f, X(onceMove));
        Assert.True(X(loopMove) > 40 && X(loopMove) < 60);

        // By 2.1 seconds Once has ended at 100 with one completion. Loop and PingPong have each
        // completed twice, with PingPong heading back near 0. The one-time loop completed once and
        // destroyed itself, which Unity's overloaded null check reports.
        Do("wait 1.6");
        Assert.Equal(100f, X(onceMove));
        Assert.Equal(1, once);
        Assert.Equal(2, loops);
        Assert.Equal(2, turns);
        Assert.True(X(pingPong) < 20);
        Assert.Equal(1, single);
        Assert.True(oneTime == null);

        // Reversing the finished Once tween runs it back to 0 without another completion call.
        onceMove.playReverse();
        Do("wait 1.6");
        Assert.Equal(0f, X(onceMove));
        Assert.Equal(1, once);
    }

    [Fact]
    public void ReverseLoopsReplayFromTheirEnd()
    {
        int moves = 0, scales = 0, turns = 0;
        TransitionMove move = Move(TweenType.Loop, false, 0, () => moves++);
        TransitionScale scale = new GameObject("Scale", typeof(RectTransform)).AddComponent<TransitionScale>();
        TransitionRotate rotate = new GameObject("Rotate").AddComponent<TransitionRotate>();
        scale.type = rotate.type = TweenType.Loop;
        scale.oneTime = rotate.oneTime = false;
        scale.transitionParams = rotate.transitionParams = new TransitionParams[0];
        scale.completeAction = new UnityEvent();
        scale.completeAction.AddListener(() => scales++);
        rotate.completeAction = new UnityEvent();
        rotate.completeAction.AddListener(() => turns++);
        // Reversed loops each complete once within 1.5 seconds and start again from their end,
        // leaving the move about halfway once more.
        move.playReverse();
        scale.playReverse();
        rotate.playReverse();
        Do("wait 1.5");
        Assert.Equal(1, moves);
        Assert.Equal(1, scales);
        Assert.Equal(1, turns);
        Assert.True(X(move) > 40 && X(move) < 60);
    }

    [Fact]
    public void ScaleAndRotateFollowTheirCurves()
    {
        // After 1.95 seconds of the daily challenge panel, the glow has turned to about 180
        // degrees.
        Do("MainMenuScreen.DailyChallengeBtnCallBack", "wait 1.95");
        Assert.InRange(Active("RewardGlow").transform.eulerAngles.z, 170f, 190f);

        Do("DailyMissionPanelScript.CloseDailyChallengeBtn");
        TransitionScale scale = Active("MissionBtn").GetComponent<TransitionScale>();
        // The mission button's scale reaches 1.2 at 0.5 seconds and is back to 1 at one second.
        scale.enabled = true;
        scale.playForward();
        Do("wait 0.5");
        Assert.Equal(1.2f, Active("MissionBtn").transform.localScale.x, 3);
        Do("wait 0.5");
        Assert.Equal(1f, Active("MissionBtn").transform.localScale.x, 3);
    }

    [Fact]
    public void EasingHoldsTimeWithinItsEnds()
    {
        // All calls go from 0 to 10 over a duration of 2. A time of -1 clamps to 0 and a time of 5
        // clamps to 10; at time 1, linear gives 5, ease-in 2.5, ease-out 7.5 and in-out 5.
        Assert.Equal(0f, Easing.changeValue(0, 10, -1, 2, EaseType.EaseIn));
        Assert.Equal(10f, Easing.changeValue(0, 10, 5, 2, EaseType.EaseOut));
        Assert.Equal(5f, Easing.changeValue(0, 10, 1, 2, EaseType.Linear));
        Assert.Equal(2.5f, Easing.changeValue(0, 10, 1, 2, EaseType.EaseIn));
        Assert.Equal(7.5f, Easing.changeValue(0, 10, 1, 2, EaseType.EaseOut));
        Assert.Equal(5f, Easing.changeValue(0, 10, 1, 2, EaseType.EaseInOut));
        // changeVector3 eases each axis the same way, so halfway gives (5, 10, 0).
        Assert.Equal(new Vector3(5, 10, 0), Easing.changeVector3(Vector3.zero, new Vector3(10, 20, 0), 1, 2, EaseType.Linear));
    }
}
