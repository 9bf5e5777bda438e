/*
 * Checks dragging on the Beach: a held prop moves in front and falls to the ground with a drop
 * sound, stays inside the floor, runs its closest live Up event and its Down event, and a flung
 * character slides on with start and stop callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DragAndDropTests : GameTest
{
    static JungryuckMulchae Ball()
    {
        JungryuckMulchae ball = Scenes.Prop<JungryuckMulchae>(Program.Find("Beach"), "Ball", 12f, -3f);
        Run("wait 0.1");
        return ball;
    }

    [Fact]
    public void ThePressedPropFollowsInFrontThenFallsOntoTheGroundWithTheDropSound()
    {
        StartGame();
        JungryuckMulchae ball = Ball();
        Transform hat = Program.Find("Beach/Hat");
        float ballZ = ball.transform.position.z;
        Run("down @Beach/Hat", "move 960 900");
        // The held hat sits at z -17; the untouched ball keeps its z.
        Assert.Equal(-17f, hat.position.z);
        Assert.Equal(ballZ, ball.transform.position.z);
        Vector3 held = hat.position;
        Assert.True(held.y > 2f);
        Shots.Clear();
        Run("up", "wait 1");
        // It falls straight down to y -2 and takes the Idle z from m_Zorder.
        Assert.Equal(-2f, hat.position.y, 3);
        Assert.Equal(held.x, hat.position.x, 3);
        Assert.Equal(Game.m_Zorder.GetOrderedPosition(hat.position, ZLayer.Idle).z, hat.position.z, 3);
        Assert.Equal(new[] { "Drop" }, Shots.Select(s => s.name));

        Vector3 rest = ball.transform.position;
        Shots.Clear();
        // A tap without a move neither drops the ball nor plays a sound.
        Run("down @Beach/Ball", "up", "wait 1");
        Assert.Equal(rest.y, ball.transform.position.y, 3);
        Assert.Empty(Shots);
    }

    [Fact]
    public void APropKeepsInsideTheFloorAndOneReleasedOverNothingStays()
    {
        StartGame();
        Transform hat = Program.Find("Beach/Hat");
        Run("down @Beach/Hat", "move 960 1075");
        // The collider's top stays at or below 5 even with the pointer at the screen's top.
        Assert.True(hat.GetComponent<Collider2D>().bounds.max.y <= 5f + 1e-4f);
        // Released over empty space after scrolling right, the hat stays above the ground.
        Run("move 1900 700", "wait 2", "move 1500 700", "up", "wait 1");
        Assert.True(hat.position.x > 24f && hat.position.y > 0f);
        float y = hat.position.y;
        Run("wait 1");
        Assert.Equal(y, hat.position.y);
    }

    [Fact]
    public void TheClosestExtraEventRunsOnReleaseAndADownEventOnlyOnce()
    {
        StartGame();
        MountRefactor hat = Get<MountRefactor>("Beach/Hat");
        List<string> ran = new List<string>();
        GameObject near = new GameObject("near"), far = new GameObject("far"), gone = new GameObject("gone");
        hat.AddEvent(ActionType.Up, far, () => ran.Add("far"), 2f);
        hat.AddEvent(ActionType.Up, near, () => ran.Add("near"), 1f);
        hat.AddEvent(ActionType.Up, gone, () => ran.Add("gone"), 0.5f);
        hat.AddEvent(ActionType.Down, near, () => ran.Add("down"), 1f);
        // gone is nearest but destroyed, so near wins over it and over far; across two presses,
        // down and near each run once.
        Object.Destroy(gone);
        Run("wait 0.1", "down @Beach/Hat", "up", "down @Beach/Hat", "up");
        Assert.Equal(new[] { "down", "near" }, ran);

        Snapper snapper = Get<Snapper>("Beach/Boy");
        int ups = 0;
        snapper.AddEvent(ActionType.Up, near, () => ups++, 1f);
        // The Snapper's Up event runs on both releases.
        Run("down @Beach/Boy", "up", "down @Beach/Boy", "up");
        Assert.Equal(2, ups);
    }

    [Fact]
    public void AFlungCharacterSlidesOnAndSlowsWithItsStartAndStopCallbacks()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        List<string> ride = new List<string>();
        boy.m_StartRide = () => ride.Add("start");
        Run("down @Beach/Boy", "move 1300 300", "up");
        // Set after release, and the stop still comes through it later.
        boy.m_StopRide = () => ride.Add("stop");
        float released = boy.transform.position.x;
        Run("wait 0.5");
        Assert.Equal(new[] { "start" }, ride);
        float slid = boy.transform.position.x;
        Assert.True(slid > released + 0.5f);
        Run("wait 2");
        Assert.Equal(new[] { "start", "stop" }, ride);
        // Less distance in the next 2 s than in the first 0.5 s shows it slows.
        Assert.True(boy.transform.position.x - slid < slid - released);
    }
}
