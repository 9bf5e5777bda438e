/*
 * Checks moving between levels. A sign fades out and swaps the Beach for the Restaurant, with its
 * music and camera range. The Restaurant opens locked, so the character panel and the weather
 * buttons do nothing. The way back starts the camera at the right, and the elevator shows both
 * levels while scrolling up a floor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelsTests : GameTest
{
    /// <summary>
    /// Alpha of the front fade sprite: 1 while the screen is covered, 0 once the level shows.
    /// </summary>
    static float Fade { get { return Get<SpriteRenderer>("Game/Main Camera/FadeFrontSprite").color.a; } }

    [Fact]
    public void ASignFadesAndSwapsToItsLevelTheRestaurantOpensLockedAndTheElevatorScrollsAFloor()
    {
        StartGame();
        AudioSource music = Game.Bgm.GetComponent<AudioSource>(), rain = Get<AudioSource>("Game/GameManager/Weather/RainSound");
        GameObject beach = Program.Find("Beach").gameObject;
        Run("press Game/GameManager/Weather ToRainyDay", "down @Beach/SignToRestaurant", "up", "wait 0.6");
        Assert.False(music.isPlaying || rain.isPlaying);
        // At 0.6 seconds the fade is full but the Beach is still active; by 1.1 seconds it has
        // been swapped out.
        Assert.True(Fade == 1f && beach.activeSelf);
        Run("wait 0.5");
        Assert.False(beach.activeSelf);
        Assert.Equal(1, Game.sceneJojulja.currentLevelNum);
        Assert.Equal(36f, Game.m_Camera.m_MaxX);
        Assert.True(music.isPlaying && music.clip.name == "RestaurantMusic");
        Assert.Equal(0, Game.localData.GetSikdangMode());
        Assert.True(Game.m_Camera.curSceneLocked && Game.lockScreen.activeSelf);
        Run("press Game/GameManager/CharacterSelection TogglePanel", "press Game/GameManager/Weather PushButton", "wait 1");
        Assert.Equal(0f, Fade);
        Assert.False(Game.m_CharSelectionR.m_Opened);
        Assert.DoesNotContain(Program.Find("Game/GameManager/GUI/Button/WeatherButton").Cast<Transform>(), b => b.GetComponent<BoxCollider>().enabled);

        GameObject restaurant = Program.Find("Restaurant").gameObject;
        Get<NextSignButton>("Restaurant/SignToBeach").camStartPosition = SceneData.StartCamPosition.RightStart;
        Run("down @Restaurant/SignToBeach", "up", "wait 2.1");
        Assert.True(beach.activeSelf && !restaurant.activeSelf && !Game.m_Camera.curSceneLocked);
        Assert.Equal(beach.transform, Program.Find("Beach"));
        // RightStart puts the camera half a screen width in from x 36: 36 - 5 * 1920 / 1080 ≈
        // 27.111.
        Assert.Equal(36f - HalfWidth, Camera.main.transform.position.x, 3);
        Assert.Equal("BeachMusic", music.clip.name);

        Game.sceneJojulja.MoveNextLevelElevator("Restaurant", true);
        Run("wait 1");
        Assert.True(beach.activeSelf && restaurant.activeSelf);
        // Mid-scroll the camera is between y 2 and 8, and it ends at y 10 after 2.1 seconds.
        Assert.InRange(Camera.main.transform.position.y, 2f, 8f);
        Run("wait 1.1");
        Assert.False(beach.activeSelf);
        Assert.Equal(10f, Camera.main.transform.position.y, 3);
    }
}
