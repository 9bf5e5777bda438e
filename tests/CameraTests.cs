/*
 * Checks camera panning: a drag moves the view against the pointer, glides on after release and
 * stops at the floor bounds, and a held object near a screen edge scrolls toward that edge.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void DraggingEmptyGroundPansAgainstThePointerWithinTheFloorAndGlidesOn()
    {
        StartGame();
        Transform cam = Camera.main.transform;
        Run("down 1200 300", "move 400 300");
        float dragged = cam.position.x;
        Assert.True(dragged > HalfWidth + 1f);
        Run("up", "wait 1");
        Assert.True(cam.position.x > dragged + 1f);
        // Four more right-to-left drags reach the right bound, where the centre rests half a view
        // inside 36.
        for (int i = 0; i < 4; i++) Run("down 1800 300", "move 100 300", "up", "wait 1");
        Assert.Equal(36f - HalfWidth, cam.position.x, 3);
        Run("down 100 300", "move 1800 300", "up", "wait 1", "down 100 300", "move 1800 300", "up", "wait 1", "down 100 300", "move 1800 300", "up", "wait 1");
        Assert.Equal(HalfWidth, cam.position.x, 3);
    }

    [Fact]
    public void HoldingAnObjectNearAScreenEdgeScrollsTowardThatEdge()
    {
        StartGame();
        Transform cam = Camera.main.transform;
        Run("down @Beach/Hat", "move 1900 300", "wait 1");
        Assert.True(cam.position.x > HalfWidth + 8f);
        float right = cam.position.x;
        Run("move 20 300", "wait 0.5");
        Assert.True(cam.position.x < right - 4f);
        Run("wait 2");
        Assert.Equal(HalfWidth, cam.position.x, 3);
        // At mid-screen the held object scrolls nothing.
        Run("move 960 300", "wait 0.5");
        Assert.Equal(HalfWidth, cam.position.x, 3);
    }
}
