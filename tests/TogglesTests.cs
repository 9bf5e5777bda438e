/*
 * Tests beach props that toggle: lamp, candle and note buttons that switch child sprites and play
 * sounds, a rabbit that rises and sinks on taps and on a timer, and a spinner driven by Rotate.
 * Child builds a named sprite under a parent with a starting active state, which the toggles are
 * then expected to flip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TogglesTests : GameTest
{
    static void Child(Component parent, string name, bool active) { Scenes.Sprite(parent.transform, name).SetActive(active); }

    [Fact]
    public void TheLampCandleAndNoteToggleTheirChildrenWithTheirSounds()
    {
        StartGame();
        TherasLamp lamp = Scenes.Button<TherasLamp>(Beach, "Lamp", 10f, -2f);
        Child(lamp, "LampOn", false);
        Child(lamp, "LampOff", true);
        Child(Scenes.Button<Candle>(Beach, "Candle", 12f, -2f), "fire", false);
        Child(Scenes.Button<SchedularNote>(Beach, "Note", 14f, -2f), "drawEasel", false);
        AudioSource sounds = Game.m_Sounds.GetComponent<AudioSource>();
        // Each lamp tap swaps LampOn and LampOff. The candle's fire is expected to stay lit after
        // a second tap, while the note's easel turns off again.
        Run("wait 0.1", "down @Beach/Lamp", "up");
        Assert.True(Kit.Active(Beach, "Lamp/LampOn") && !Kit.Active(Beach, "Lamp/LampOff"));
        Run("down @Beach/Lamp", "up", "down @Beach/Candle", "up");
        Assert.True(!Kit.Active(Beach, "Lamp/LampOn") && Kit.Active(Beach, "Lamp/LampOff") && Kit.Active(Beach, "Candle/fire"));
        Run("down @Beach/Candle", "up", "down @Beach/Note", "up");
        Assert.True(Kit.Active(Beach, "Candle/fire") && Kit.Active(Beach, "Note/drawEasel"));
        Run("down @Beach/Note", "up");
        Assert.False(Kit.Active(Beach, "Note/drawEasel"));
        // Only the lamp's two taps and the note's two taps are heard, in that order, so the candle
        // adds no one-shot to this source.
        Assert.Equal(new[] { "LightClick", "LightClick", "ReserVationPaper", "ReserVationPaper" }, sounds.PlayedShots.Select(s => s.name));
    }

    [Fact]
    public void TheRabbitRisesOnATapSinksOnTheNextAndSinksByItselfFiveSecondsUp()
    {
        StartGame();
        GameObject rabbit = Scenes.Sprite(Beach, "Rabbit", 12f, -3f, -8f);
        Scenes.Box(rabbit, 1f, 1f);
        Scenes.Add(Scenes.Add(rabbit.transform, "Head").transform, "Particle_eating").AddComponent<ParticleSystem>();
        rabbit.transform.Find("Head").gameObject.AddComponent<Animator>();
        rabbit.AddComponent<RabbitCharacter>();
        // A tap lifts the rabbit from -3 to about -2.007 within 0.4 s, and a tap 3.4 s later
        // lowers it. The third rise is still up 4.5 s after its tap and is back at -3 one second
        // later, with no tap.
        Run("wait 0.1", "down @Beach/Rabbit", "up", "wait 0.4");
        Assert.Equal(-2.007f, rabbit.transform.position.y, 3);
        Run("wait 3", "down @Beach/Rabbit", "up", "wait 0.4");
        Assert.Equal(-3f, rabbit.transform.position.y, 3);
        Run("down @Beach/Rabbit", "up", "wait 4.5");
        Assert.Equal(-2.007f, rabbit.transform.position.y, 3);
        Run("wait 1");
        Assert.Equal(-3f, rabbit.transform.position.y, 3);
    }

    [Fact]
    public void RotateTurnsItsObject100DegreesASecond()
    {
        // Starting at y 20, one second adds 100 degrees to reach 120, and half a second more
        // reaches 170, while z stays at 30. A precision of 1 leaves room for drift in frame time.
        StartGame();
        GameObject spinner = Scenes.Add(Beach, "Spinner");
        spinner.transform.eulerAngles = new Vector3(0f, 20f, 30f);
        spinner.AddComponent<Rotate>();
        Run("wait 1");
        Assert.Equal(120f, spinner.transform.eulerAngles.y, 1);
        Assert.Equal(30f, spinner.transform.eulerAngles.z, 1);
        Run("wait 0.5");
        Assert.Equal(170f, spinner.transform.eulerAngles.y, 1);
    }
}
