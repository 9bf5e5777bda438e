/*
 * Checks touch input: two fingers drag the Hat and a Ball at once and release them separately, and
 * a single finger on empty ground pans the camera and swipes the rig holder of the open character
 * panel.
 */
using UnityEngine;
using Xunit;

public class PhoneTests : GameTest
{
    [Fact]
    public void TwoFingersDragTwoPropsAtOnceAndOneFingerPansTheCameraAndSwipesTheTray()
    {
        // The game is started once more, with true, before the finger commands.
        Program.Start(true);
        StartGame();
        Transform hat = Program.Find("Beach/Hat"), ball = Scenes.Prop<JungryuckMulchae>(Beach, "Ball", 12f, -3f).transform;
        Run("wait 0.1", "finger 0 down @Beach/Hat", "finger 1 down @Beach/Ball", "finger 0 move" + At(3f, 2f), "finger 1 move" + At(14f, 3f));
        Assert.Equal(3f, hat.position.x, 3);
        Assert.Equal(14f, ball.position.x, 3);
        Assert.True(hat.position.y > 1f && ball.position.y > 2f);
        Run("finger 1 up", "wait 1");
        Assert.True(hat.position.y > 1f);
        Assert.Equal(14f, ball.position.x, 3);
        Assert.Equal(-2f, ball.position.y, 3);
        Run("finger 0 up", "wait 1");
        Assert.Equal(3f, hat.position.x, 3);
        Assert.Equal(-2f, hat.position.y, 3);

        Transform cam = Camera.main.transform;
        float x = cam.position.x;
        Run("down 1200 300", "move 400 300");
        Assert.True(cam.position.x > x + 3f);

        Run("up", "wait 1", "press Game/GameManager/CharacterSelection TogglePanel", "wait 1.3");
        Transform holder = Game.m_CharSelectionR.transform.Find("Rig/RigHolder");
        x = holder.position.x;
        Run("down 960 150", "move 500 150", "up");
        // The swipe covers 960 - 500 = 460 pixels, which moves the holder 460 / 1080 * 10 ≈ 4.26
        // world units to the left.
        Assert.Equal(x - 460f / 1080f * 10f, holder.position.x, 1);
    }
}
