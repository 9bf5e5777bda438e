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
        Scenes.Add(fire.transform, "fireGrp").transform.localScale = Vector3.one * 0.2f;
        Scenes.Add(fire.transform, "smoke").AddComponent<ParticleSystem>();
        return fire;
    }

    static BakableFood Food(string name, float x)
    {
        BakableFood food = Scenes.Prop<ArmsUpMount>(Program.Find("Beach"), name, x, -3f).gameObject.AddComponent<BakableFood>();
        food.m_BakedSprite = new Sprite { name = "baked" };
        return food;
    }

    [Fact]
    public void ATapLightsTheFireWithSmokeAndLoopingMusicAndTheNextPutsItOut()
    {
        StartGame();
        CampFire fire = Fire();
        Transform flames = fire.transform.Find("fireGrp");
        AudioSource music = fire.GetComponent<AudioSource>();
        Run("wait 0.1", "down @Beach/CampFire", "up", "wait 1");
        Assert.Equal(Vector3.one, flames.localScale);
        Assert.True(fire.transform.Find("smoke").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("campfire", music.clip.name);
        Run("wait 5");
        Assert.True(music.isPlaying && music.loop);
        Run("down @Beach/CampFire", "up", "wait 1");
        Assert.Equal(0.2f, flames.localScale.x, 4);
        Assert.False(fire.transform.Find("smoke").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void FoodReleasedOnTheLitFireBakesAndOnTheColdFireItDoesNot()
    {
        StartGame();
        Fire();
        BakableFood cold = Food("Cold", 8f), baked = Food("Baked", 9f);
        Run("wait 0.1", "down @Beach/Cold", "move @Beach/CampFire", "up", "wait 4");
        Assert.Equal("Cold", cold.GetComponent<SpriteRenderer>().sprite.name);
        Run("down @Beach/Cold", "move 300 300", "up");
        Run("down @Beach/CampFire", "up", "down @Beach/Baked", "move @Beach/CampFire", "up", "wait 2.5");
        Assert.Equal("Baked", baked.GetComponent<SpriteRenderer>().sprite.name);
        Run("wait 0.6");
        Assert.Equal("baked", baked.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Cold", cold.GetComponent<SpriteRenderer>().sprite.name);
    }
}
