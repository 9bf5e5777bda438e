/*
 * Runs the intro from boot: the fade-in and promotion, Start leading to the Beach with its GUI,
 * banner and music, the promotion's close and store buttons, Escape quitting, and Refresh
 * destroying the levels and the JungangJojulja objects.
 */
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
    [Fact]
    public void TheIntroFadesInAndStartShowsTheBeachWithItsGuiAndMusic()
    {
        Run("wait 0.6");
        Assert.Equal(0f, Get<SpriteRenderer>("Intro/Fade").color.a);
        Assert.True(Program.Find("Intro/Promotion").gameObject.activeSelf);
        Assert.Equal(0f, Game.m_Camera.m_MinX);
        Assert.Equal(36f, Game.m_Camera.m_MaxX);
        // The expected x, 5 × 1920 / 1080 ≈ 8.889, is half the view width for a half-height of 5,
        // which puts the view's left edge on m_MinX 0.
        Assert.Equal(5f * 1920f / 1080f, Camera.main.transform.position.x, 3);
        Assert.False(Game.Bgm.GetComponent<AudioSource>().isPlaying);

        Run("wait 2.5");
        Assert.False(Program.Find("Intro/Promotion").gameObject.activeSelf);

        Run("press Intro PushStart", "wait 0.3");
        Assert.True(Get<SpriteRenderer>("Intro/Fade").color.a > 0.5f);
        Run("wait 0.3");
        Assert.Empty(GameObject.FindObjectsOfType<Intro>());
        Assert.True(Game.Gui.Find("Button").gameObject.activeInHierarchy);
        Assert.True(Game.bannerBar.gameObject.activeSelf);
        AudioSource music = Game.Bgm.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal("BeachMusic", music.clip.name);
    }

    [Fact]
    public void ThePromotionClosesOnItsButtonAndOpensTheStore()
    {
        Run("press Intro PushClosePromotion", "wait 0.2");
        Assert.False(Program.Find("Intro/Promotion").gameObject.activeSelf);
        Run("press Intro PushPromotion", "wait 0.2");
        Assert.Single(Application.OpenedURLs);
        Assert.StartsWith("market://details?id=", Application.OpenedURLs[0]);
    }

    [Fact]
    public void EscapeQuits()
    {
        // A queued key counts in the next frame only, so one short wait is enough.
        Input.SetKeyDown(KeyCode.Escape);
        Run("wait 0.1");
        Assert.True(Application.QuitRequested);
    }

    [Fact]
    public void RefreshDestroysTheLevelsAndTheGame()
    {
        Run("press Intro PushRefresh", "wait 0.6");
        Assert.Empty(GameObject.FindObjectsOfType<SceneData>());
        Assert.Empty(GameObject.FindObjectsOfType<JungangJojulja>());
    }
}
