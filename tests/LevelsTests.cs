using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsTests : GameTest
{
    const float HalfWidth = 5f * 1920f / 1080f;

    static float Fade { get { return Get<SpriteRenderer>("Game/Main Camera/FadeFrontSprite").color.a; } }

    // Past the intro and through the sign to the Restaurant: the Beach and the Restaurant.
    static GameObject[] ToRestaurant()
    {
        StartGame();
        GameObject beach = Program.Find("Beach").gameObject;
        Run("down @Beach/SignToRestaurant", "up", "wait 2.1");
        return new[] { beach, Program.Find("Restaurant").gameObject };
    }

    [Fact]
    public void ASignFadesStopsTheSoundsAndSwapsToItsLevelWithItsSceneData()
    {
        StartGame();
        AudioSource music = Game.Bgm.GetComponent<AudioSource>(), rain = Get<AudioSource>("Game/GameManager/Weather/RainSound");
        Run("press Game/GameManager/Weather ToRainyDay", "down @Beach/SignToRestaurant", "up", "wait 0.6");
        Assert.False(music.isPlaying || rain.isPlaying);
        Assert.Equal(1f, Fade);
        GameObject beach = Program.Find("Beach").gameObject;
        Run("wait 0.5");
        Assert.False(beach.activeSelf);
        Assert.Equal(1, Game.sceneJojulja.currentLevelNum);
        Assert.Equal(HalfWidth, Camera.main.transform.position.x, 3);
        Assert.Equal(36f, Game.m_Camera.m_MaxX);
        Assert.True(music.isPlaying);
        Assert.Equal("RestaurantMusic", music.clip.name);
        Run("wait 1");
        Assert.Equal(0f, Fade);

        GameObject restaurant = Program.Find("Restaurant").gameObject;
        Get<NextSignButton>("Restaurant/SignToBeach").camStartPosition = SceneData.StartCamPosition.RightStart;
        Run("down @Restaurant/SignToBeach", "up", "wait 2.1");
        Assert.True(beach.activeSelf && !restaurant.activeSelf);
        Assert.Equal(beach.transform, Program.Find("Beach"));
        Assert.Equal(36f - HalfWidth, Camera.main.transform.position.x, 3);
        Assert.Equal("BeachMusic", music.clip.name);
        Assert.False(Game.m_Camera.curSceneLocked);
    }

    [Fact]
    public void TheElevatorScrollsTheCameraAFloorAndHidesTheOldLevelAfterTwoSeconds()
    {
        GameObject[] levels = ToRestaurant();
        Game.sceneJojulja.MoveNextLevelElevator("Beach", true);
        Run("wait 1");
        Assert.True(levels[0].activeSelf && levels[1].activeSelf);
        Assert.InRange(Camera.main.transform.position.y, 2f, 8f);
        Run("wait 1.1");
        Assert.False(levels[1].activeSelf);
        Assert.Equal(10f, Camera.main.transform.position.y, 3);
        Game.sceneJojulja.MoveNextLevelElevator("Restaurant", false);
        Run("wait 2.1");
        Assert.False(levels[0].activeSelf);
        Assert.Equal(0f, Camera.main.transform.position.y, 3);
    }

    [Fact]
    public void TheRestaurantOpensLockedAndKeepsTheTrayAndWeatherMenuShut()
    {
        ToRestaurant();
        Assert.Equal(0, Game.localData.GetSikdangMode());
        Assert.True(Game.m_Camera.curSceneLocked && Game.lockScreen.activeSelf);
        Run("press Game/GameManager/CharacterSelection TogglePanel", "press Game/GameManager/Weather PushButton", "wait 1.5");
        Assert.False(Game.m_CharSelectionR.m_Opened);
        Assert.DoesNotContain(Program.Find("Game/GameManager/GUI/Button/WeatherButton").Cast<Transform>(), b => b.GetComponent<BoxCollider>().enabled);
        Run("press Game/GameManager ShowRewardOpenScene", "wait 1.5");
        Assert.True(Game.lockScreen.activeSelf);
    }
}
