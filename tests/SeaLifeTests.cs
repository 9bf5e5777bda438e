/*
 * Tests sea creatures, floating things, the fishing rod and water craft on the beach, each test
 * starting with the camera over the water. Small builders put together each creature from a scene
 * button or prop, plus the children and Animators its component reads. Taps, drags and waits are
 * driven through Run scripts, and the tests then assert on animator bools and states, particle
 * playback and transform positions. Plays reads the Animator on the second child, which holds only
 * while Animal adds "Body" before "Anim".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SeaLifeTests : GameTest
{
    // Past the intro, the camera over the water (x 18..36).
    static void AtSea()
    {
        StartGame();
        Camera.main.transform.position = new Vector3(27f, 0f, -50f);
    }

    /// <summary>
    /// Builds a creature as a scene button at y -3 with a "Body" child, then an "Anim" child that
    /// holds an Animator, plus an Animator on the root. The turtle and shark assertions read the
    /// root Animator, while Plays reads the one on "Anim".
    /// </summary>
    static T Animal<T>(string name, float x) where T : BaneungMulchae
    {
        T animal = Scenes.Button<T>(Beach, name, x, -3f);
        Scenes.Add(animal.transform, "Body");
        Scenes.Add(animal.transform, "Anim").AddComponent<Animator>();
        animal.gameObject.AddComponent<Animator>();
        return animal;
    }

    /// <summary>
    /// Builds a fish as a prop at y -3.4 and adds Fishes on top of it. The speed and catchable flag
    /// are written straight into the component's fields.
    /// </summary>
    static Fishes Fish(string name, float x, float speed, bool catchable)
    {
        Fishes fish = Scenes.Prop<ArmsUpMount>(Beach, name, x, -3.4f).gameObject.AddComponent<Fishes>();
        fish.movingSpeed = speed;
        fish.isCanCatched = catchable;
        return fish;
    }

    /// <summary>
    /// GetChild(1) is "Anim" only while Animal keeps adding "Body" first. If that order changes,
    /// this reads the wrong Animator or none at all.
    /// </summary>
    static bool Plays(Component c, string state) { return c.transform.GetChild(1).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state); }

    [Fact]
    public void TapsOpenTheTurtleBringOctopusAndPufferUpAndMakeTheSharkPeek()
    {
        AtSea();
        Animator turtle = Animal<Turtle>("Turtle", 25f).GetComponent<Animator>();
        Octopus octopus = Animal<Octopus>("Octopus", 28f);
        octopus.ptc = Scenes.Add(octopus.transform, "Ink").AddComponent<ParticleSystem>();
        Puffer puffer = Animal<Puffer>("Puffer", 31f);
        Shark shark = Animal<Shark>("Shark", 34f);
        // Each tap on the turtle is expected to set one of "open" and "close" and clear the other,
        // so two taps alternate them.
        Run("wait 0.1", "down @Beach/Turtle", "up");
        Assert.True(turtle.GetBool("open") && !turtle.GetBool("close"));
        Run("down @Beach/Turtle", "up");
        Assert.True(turtle.GetBool("close") && !turtle.GetBool("open"));
        // Pressing the octopus, even before release, is enough to play OutWater and start its ink.
        // Tapping the next creature is expected to send the previous one back InWater, and the
        // octopus's ink also stops.
        Run("down @Beach/Octopus");
        Assert.True(Plays(octopus, "OutWater") && octopus.ptc.isPlaying);
        Run("up", "down @Beach/Puffer");
        Assert.True(Plays(octopus, "InWater") && !octopus.ptc.isPlaying && Plays(puffer, "OutWater"));
        Run("up", "down @Beach/Shark", "up");
        // The shark's state is read from its root Animator, not from the "Anim" child that Plays
        // uses.
        Assert.True(Plays(puffer, "InWater") && shark.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SharkPicabu"));
    }

    [Fact]
    public void ThingsOnTheWaterBobAndSwimAlongAndOnLandTheyStay()
    {
        AtSea();
        Fishes fish = Fish("Fish", 26f, 1f, true);
        fish.sinScale = 0.3f;
        TresureItems bottle = Scenes.Button<TresureItems>(Beach, "Bottle", 30f, -3f), onSand = Scenes.Button<TresureItems>(Beach, "OnSand", 20f, -3f);
        bottle.movingSpeed = onSand.movingSpeed = 1f;
        Fishes sandy = Fish("Sandy", 22f, 0f, true);
        Onthewater stone = Kit.Prop<JungryuckMulchae>("Stone", 29f).gameObject.AddComponent<Onthewater>();
        stone.isSinkObject = true;
        stone.sinkedPositionY = -4.5f;
        Run("wait 0.1");
        fish.SetDirectionLeft();
        // Samples the fish's height every 0.1 s for 2 s after it turns left. Facing left shows as
        // a negative x scale. The bobbing range must exceed 0.2 and stay between -3.71 and -3.09,
        // around the -3.4 spawn height.
        float[] ys = Enumerable.Range(0, 20).Select(i => { Run("wait 0.1"); return fish.transform.position.y; }).ToArray();
        // At speed 1, about 2 s of travel to the left from x 26 puts the fish near 24, hence the
        // 23.9..24.2 window.
        Assert.InRange(fish.transform.position.x, 23.9f, 24.2f);
        Assert.True(fish.transform.localScale.x < 0f && ys.Max() - ys.Min() > 0.2f && ys.Max() < -3.09f && ys.Min() > -3.71f);
        // The bottle, starting at x 30, drifts right about 2.1 units in the 2.1 s that have
        // passed. The one placed at x 20 keeps its exact spot, z -8 included.
        Assert.InRange(bottle.transform.position.x, 32f, 32.2f);
        Assert.Equal(new Vector3(20f, -3f, -8f), onSand.transform.position);
        Assert.Equal(-4.5f, stone.transform.position.y);
        // Sandy is dragged to (27, -1) and released. After 3 s it is expected back at the -3.4
        // spawn height, at the drop x.
        Run("down @Beach/Sandy", "move" + At(27f, -1f), "up", "wait 3");
        Assert.Equal(new Vector3(27f, -3.4f, -8f), sandy.transform.position);
    }

    [Fact]
    public void TheRodHooksACatchableFishUnderItsLineAndAPressTakesItOff()
    {
        AtSea();
        OntheWaterFishingRod rod = Scenes.Button<OntheWaterFishingRod>(Beach, "Rod", 28f, 0f);
        rod.gameObject.AddComponent<Animator>();
        // This child sits 3 units below the rod. A catchable fish that passes under it is expected
        // to be reparented to it.
        Transform line = Scenes.Add(rod.transform, "fishingRodLineBott", 0f, -3f, -1f).transform;
        Fishes wild = Fish("Wild", 27f, 2f, false), fish = Fish("Fish", 25f, 2f, true);
        // Both fish swim at 2. After 2 s the uncatchable one, which started at 27, is past x 30
        // and still under Beach, while the catchable one hangs from the line with a positive x
        // scale.
        Run("wait 2");
        Assert.True(wild.transform.parent == Beach && wild.transform.position.x > 30f);
        Assert.True(fish.transform.parent == line && fish.transform.localScale.x > 0f);
        // One more second is expected to pull the hooked fish to the line's local origin.
        Run("wait 1");
        Assert.Equal(Vector3.zero, fish.transform.localPosition);
        // Tapping the hooked fish puts it back under Beach, facing left, and within a second it
        // swims left past x 27.
        Run("down @Beach/Rod/fishingRodLineBott/Fish", "up", "wait 1");
        Assert.True(fish.transform.parent == Beach && fish.transform.localScale.x < 0f && fish.transform.position.x < 27f);
    }

    [Fact]
    public void ABoatAndABoardSplashWhileDraggedOnTheWaterAndNotOnLand()
    {
        AtSea();
        Scenes.Prop<JungryuckMulchae>(Beach, "Boat", 30f, -2.5f, 2f).gameObject.AddComponent<OntheWaterBoat>();
        Scenes.Prop<JungryuckMulchae>(Beach, "Board", 33f, -2.5f, 2f).gameObject.AddComponent<OntheWaterBoard>();
        foreach (string at in new[] { "@Beach/Boat", "@Beach/Board" })
        {
            // Dragging to screen points (1200, 400) or (1000, 400) is expected to start the one
            // child splash, and releasing stops it. After the object is moved to (200, 300), a
            // fresh drag to (300, 300) leaves the splash off.
            Run("wait 0.1", "down " + at, "move 1200 400");
            // Single throws if the object has no ParticleSystem among its children, or more than
            // one.
            ParticleSystem splash = Program.Find(at.Substring(1)).GetComponentsInChildren<ParticleSystem>().Single();
            Assert.True(splash.isPlaying);
            Run("up");
            Assert.False(splash.isPlaying);
            Run("down " + at, "move 1000 400");
            Assert.True(splash.isPlaying);
            Run("move 200 300", "up", "down " + at, "move 300 300");
            Assert.False(splash.isPlaying);
            Run("up");
        }
    }
}
