/*
 * Checks a campfire built on the Beach: a tap lights it with full-size flames, smoke and looping
 * music, the next tap puts it out, and food dropped on it bakes only while it burns.
 */
using UnityEngine;
using Xunit;

public class CampFireTests : GameTest
{
    static CampFire Fire()
    {
        CampFire fire = Scenes.Button<CampFire>(Program.Find("Beach"), "CampFire", 11f, -2f);
        fire.GetComponent<BoxCollider2D>().isTrigger = true;
        fire.gameObject.AddComponent<AudioSource>();
        fire.m_MusicSound = Scenes.Clip("campfire", 5f);
        // Flames start at 0.2 scale; the tests read scale 1 as lit.
        Scenes.Add(fire.transform, "fireGrp").transform.localScale = Vector3.one * 0.2f;
        Scenes.Add(fire.transform, "smoke").AddComponent<ParticleSystem>();
        return fire;
    }

    /// <summary>
    /// Reads a Beach object's sprite name, which equals the object's name until it is baked.
    /// </summary>
    static string Look(string food) { return Get<SpriteRenderer>("Beach/" + food).sprite.name; }

    [Fact]
    public void ATapLightsTheFireWithSmokeAndLoopingMusicAndTheNextPutsItOut()
    {
        StartGame();
        CampFire fire = Fire();
        Transform flames = fire.transform.Find("fireGrp");
        ParticleSystem smoke = fire.transform.Find("smoke").GetComponent<ParticleSystem>();
        AudioSource music = fire.GetComponent<AudioSource>();
        Run("wait 0.1", "down @Beach/CampFire", "up", "wait 1");
        Assert.Equal(Vector3.one, flames.localScale);
        Assert.True(smoke.isPlaying && music.clip.name == "campfire");
        // This wait runs past the clip's 5 seconds, so music still playing shows it loops.
        Run("wait 5");
        Assert.True(music.isPlaying && music.loop);
        Run("down @Beach/CampFire", "up", "wait 1");
        Assert.Equal(0.2f, flames.localScale.x, 4);
        Assert.False(smoke.isPlaying || music.isPlaying);
    }

    [Fact]
    public void FoodReleasedOnTheLitFireBakesAndOnTheColdFireItDoesNot()
    {
        StartGame();
        Fire();
        float x = 7f;
        foreach (string name in new[] { "Cold", "Baked" })
            Scenes.Prop<ArmsUpMount>(Program.Find("Beach"), name, x++, -3f).gameObject.AddComponent<BakableFood>().m_BakedSprite = new Sprite { name = "baked" };
        Run("wait 0.1", "down @Beach/Cold", "move @Beach/CampFire", "up", "wait 4");
        Assert.Equal("Cold", Look("Cold"));
        // Moved off the fire before lighting so it cannot bake later.
        Run("down @Beach/Cold", "move 300 300", "up");
        Run("down @Beach/CampFire", "up", "down @Beach/Baked", "move @Beach/CampFire", "up", "wait 2.5");
        Assert.Equal("Baked", Look("Baked"));
        // Baking finishes between 2.5 and 3.1 seconds after the drop.
        Run("wait 0.6");
        Assert.Equal("baked", Look("Baked"));
        Assert.Equal("Cold", Look("Cold"));
    }
}
