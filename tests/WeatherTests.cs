/*
 * Tests the weather panel. Pressing PushButton slides the weather buttons out and back one at a
 * time, and the sky and rain presses change the backgrounds and toggle rain with its sound.
 * Buttons lists the WeatherButton children in order, and CollidersOn counts those whose
 * BoxCollider is enabled.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeatherTests : GameTest
{
    const string Weather = "press Game/GameManager/Weather ";

    static Transform[] Buttons { get { return Program.Find("Game/GameManager/GUI/Button/WeatherButton").Cast<Transform>().ToArray(); } }

    static int CollidersOn { get { return Buttons.Count(b => b.GetComponent<BoxCollider>().enabled); } }

    [Fact]
    public void TheWeatherButtonSlidesItsButtonsOutOneEachFifthOfASecondAndBack()
    {
        StartGame();
        Run(Weather + "PushButton", "wait 0.1");
        // One more collider switches on every 0.2 s. The press at i == 1 during the slide does not
        // stop it, and all four buttons end at x -100 to -400.
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(i, CollidersOn);
            Run("wait 0.2");
            if (i == 1) Run(Weather + "PushButton");
        }
        Run("wait 0.4");
        Assert.Equal(new[] { -100f, -200f, -300f, -400f }, Buttons.Select(b => b.localPosition.x));
        Assert.Equal(4, CollidersOn);

        // Closing turns colliders off from the last button first: at 0.3 s the fourth is off.
        // After 1.5 s all are off and back at x 0.
        Run(Weather + "PushButton", "wait 0.3");
        Assert.Equal(3, CollidersOn);
        Assert.False(Buttons[3].GetComponent<BoxCollider>().enabled);
        Run(Weather + "PushButton", "wait 1.2");
        Assert.Equal(0, CollidersOn);
        Assert.All(Buttons, b => Assert.Equal(0f, b.localPosition.x));
    }

    [Fact]
    public void DaySunsetAndNightSetEverySkyAndRainTogglesWithItsSound()
    {
        StartGame();
        Transform skies = Program.Find("Beach/BGSkyGroup");
        // Each sky press sets the beach sky to "Beach" plus the mode name, and sets the added
        // FarSky to the matching entry of its m_Backgrounds.
        Scenes.Sprite(skies, "FarSky").AddComponent<BackgroundBlending>().m_Backgrounds = new[] { "Day", "Sunset", "Night" }.Select(n => new Sprite { name = n }).ToArray();
        foreach (string[] m in new[] { new[] { "ToNight", "Night" }, new[] { "ToSunSet", "Sunset" }, new[] { "ToDayTime", "Day" } })
        {
            Run(Weather + m[0]);
            Assert.Equal(new[] { "Beach" + m[1], m[1] }, skies.Cast<Transform>().Select(s => s.GetComponent<SpriteRenderer>().sprite.name));
        }

        ParticleSystem rain = Get<ParticleSystem>("Beach/RainParticle");
        AudioSource sound = Get<AudioSource>("Game/GameManager/Weather/RainSound");
        // A second ToRainyDay press stops both the rain and its sound, with no wait.
        Run(Weather + "ToRainyDay", "wait 1");
        Assert.True(rain.isPlaying && sound.isPlaying);
        Run(Weather + "ToRainyDay");
        Assert.False(rain.isPlaying || sound.isPlaying);
    }
}
