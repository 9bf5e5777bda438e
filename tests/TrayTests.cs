/*
 * Tests the character selection tray. A press on TogglePanel opens and closes it, moving the
 * camera, the rig and the GUI button, and the tray closes itself when left untouched. Characters
 * flung into it are reparented under its RigHolder and listed as in the GUI, and dragging one out
 * puts it back in the scene. A level change moves the other level's characters into the tray.
 * Names sorts the names and joins them with commas, so lists compare regardless of order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrayTests : GameTest
{
    const string Toggle = "press Game/GameManager/CharacterSelection TogglePanel";

    static JuingongSeontakJojulja Tray { get { return Game.m_CharSelectionR; } }

    static string Names(System.Collections.Generic.List<Juingong> list)
    {
        return string.Join(",", list.Select(c => c.name).OrderBy(n => n));
    }

    [Fact]
    public void TheButtonOpensAndClosesTheTrayWhichClosesItselfAfterTenSecondsUntouched()
    {
        StartGame();
        Transform rig = Tray.transform.Find("Rig"), button = Game.Gui.Find("Button/CharSelectionButton");
        // After 1.3 s open, the tray camera sits at local (0, -2, -50), the rig shows at y 2, the
        // GUI button is at x -800 and the main camera drops to y -2. Closing moves the tray camera
        // to y 2, hides the rig, sends the button to y -400 and returns the main camera to 0.
        Run(Toggle, "wait 1.3");
        Assert.True(Tray.m_Opened);
        Assert.Equal(new Vector3(0f, -2f, -50f), Tray.m_Camera.transform.localPosition);
        Assert.True(rig.gameObject.activeSelf);
        Assert.Equal(2f, rig.localPosition.y);
        Assert.Equal(new Vector3(-800f, 0f, 0f), button.localPosition);
        Assert.Equal(-2f, Camera.main.transform.position.y);
        Run(Toggle, "wait 1");
        Assert.False(Tray.m_Opened);
        Assert.Equal(2f, Tray.m_Camera.transform.localPosition.y);
        Assert.False(rig.gameObject.activeSelf);
        Assert.Equal(new Vector3(-800f, -400f, 0f), button.localPosition);
        Assert.Equal(0f, Camera.main.transform.position.y);

        // Opened again and left untouched, the tray is still open at 9.5 s but closed by 10.1 s.
        Run(Toggle, "wait 9.5");
        Assert.True(Tray.m_Opened);
        Run("wait 0.6");
        Assert.False(Tray.m_Opened);
    }

    [Fact]
    public void ACharacterFlungIntoTheTrayStaysThereAndOneDraggedOutComesBack()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        // Flinging Boy toward screen (1300, 100) must leave his drag power above 0.1. A second
        // later he is in the GUI under RigHolder at scale 50, with gravity and ordering off.
        Run(Toggle, "wait 1.3", "down @Beach/Boy", "move 1300 100", "up");
        Assert.True(boy.m_DragPower > 0.1f);
        Run("wait 1");
        Assert.True(boy.m_InGUI);
        Assert.Same(Tray.transform.Find("Rig/RigHolder"), boy.transform.parent);
        Assert.Equal(50f, boy.transform.localScale.x);
        Assert.False(boy.m_UseGravity || boy.m_CanOrder);
        Assert.Equal(-105.17f, boy.transform.position.y, 2);
        Assert.Equal("Boy", Names(Tray.m_CharactersInGUI));
        Assert.Empty(Tray.m_CharactersInScene);

        // Dragging him to (960, 700) reparents him to CharInitHolder at scale 53 and floor 0,
        // landing at y -2. The scene list then holds only him.
        Run("down @Game/GameManager/CharacterSelection/Rig/RigHolder/Boy", "move 960 700", "wait 0.1", "up", "wait 1");
        Assert.False(boy.m_InGUI);
        Assert.Same(Game.CharInitHolder, boy.transform.parent);
        Assert.Equal(53f, boy.transform.localScale.x);
        Assert.True(boy.m_UseGravity && boy.m_CanOrder);
        Assert.Equal(0, boy.m_Floor);
        Assert.Equal(-2f, boy.transform.position.y, 2);
        Assert.Equal("Boy", Names(Tray.m_CharactersInScene));
    }

    [Fact]
    public void OnALevelChangeTheOtherLevelsCharactersGoToTheTrayWhichASwipeScrolls()
    {
        StartGame();
        Transform beach = Program.Find("Beach");
        Juingong locked = Scenes.Character(beach, "Locked", 10f, -3f, 0);
        locked.isAdsCharacter = true;
        Scenes.Character(beach, "Pal", 12f, -3f, 0);
        // After the sign tap and 3 s, the ads character is locked. Boy, Locked and Pal are in the
        // tray and Girl is in the scene.
        Run("wait 0.1", "down @Beach/SignToRestaurant", "up", "wait 3");
        Assert.True(locked.isLocked);
        Assert.Equal("Girl", Names(Tray.m_CharactersInScene));
        Assert.Equal("Boy,Locked,Pal", Names(Tray.m_CharactersInGUI));

        // Coming back reverses this, except that Locked stays in the tray. Boy returns under
        // CharInitHolder at (6, -3, -8) with gravity on.
        Run("down @Restaurant/SignToBeach", "up", "wait 3");
        Assert.Equal("Boy,Pal", Names(Tray.m_CharactersInScene));
        Assert.Equal("Girl,Locked", Names(Tray.m_CharactersInGUI));
        Juingong boy = Get<Juingong>("Game/CharInitHolder/Boy");
        Assert.Equal(new Vector3(6f, -3f, -8f), boy.transform.position);
        Assert.True(boy.m_UseGravity && !boy.m_InGUI);

        Transform holder = Tray.transform.Find("Rig/RigHolder");
        Run(Toggle, "wait 1.3");
        float x = holder.position.x;
        // A 460 px swipe to the left should scroll the holder by 460/1920 of a view 10 × 1920/1080
        // wide, about 4.26 units.
        Run("down 960 150", "move 500 150", "up");
        Assert.Equal(x - 460f / 1920f * 10f * 1920f / 1080f, holder.position.x, 1);
        // The tray is still open 9.5 s after the swipe, more than 10 s after it opened, so the
        // swipe counted as a touch.
        Run("wait 9.5");
        Assert.True(Tray.m_Opened);
    }
}
