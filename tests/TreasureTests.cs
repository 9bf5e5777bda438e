/*
 * Tests a buried treasure box: two taps dig it out, a puffer dropped on it produces a key, and
 * that key opens it. Over water, the key floats and then sinks to -4.5. Box builds the box with a
 * collider, a rigidbody, sand layers A and B, a hidden OpenSprite and a holder that snaps objects
 * tagged Puffer. Puffer builds a draggable prop with that tag.
 */
using UnityEngine;
using Xunit;

public class TreasureTests : GameTest
{
    /// <summary>
    /// The key is looked up by its clone name under Beach, so null means none has been spawned or
    /// it has been used up.
    /// </summary>
    static Transform Key { get { return Beach.Find("Key(Clone)"); } }

    static GameObject Box(string name, float x)
    {
        GameObject box = Scenes.Sprite(Beach, name, x, -3f, -8f);
        Scenes.Box(box, 2f, 1f, true);
        box.AddComponent<Rigidbody2D>();
        Scenes.Add(box.transform, "Animation").AddComponent<Animator>();
        Scenes.Sprite(Scenes.Add(box.transform, "Sand").transform, "A");
        Scenes.Sprite(box.transform.Find("Sand"), "B");
        Scenes.Sprite(box.transform, "OpenSprite").SetActive(false);
        box.AddComponent<TresureBox>();
        // "Puffer" is the only tag in this holder's snap list.
        box.AddComponent<TresureBoxHolder>().m_SnapTags.Add("Puffer");
        return box;
    }

    static void Puffer()
    {
        GameObject puffer = Scenes.Prop<ArmsUpMount>(Beach, "Puffer", 8.5f, -3f).gameObject;
        puffer.tag = "Puffer";
        puffer.AddComponent<Snapper>();
        Scenes.Add(puffer.transform, "Body");
        Scenes.Add(puffer.transform, "Anim").AddComponent<Animator>();
        puffer.AddComponent<Puffer>();
        Run("wait 0.1");
    }

    [Fact]
    public void TwoTapsDigTheBoxAPufferOnItMakesAKeyAndTheKeyOpensIt()
    {
        StartGame();
        GameObject box = Box("Box", 13.5f);
        Puffer();
        // The first tap hides sand A and shows B. The second hides B and still yields no key.
        Run("down @Beach/Box", "up");
        Assert.True(!Kit.Active(box.transform, "Sand/A") && Kit.Active(box.transform, "Sand/B"));
        Run("down @Beach/Box", "up");
        Assert.True(!Kit.Active(box.transform, "Sand/B") && Key == null);
        Run("down @Beach/Puffer", "move @Beach/Box", "up");
        // The key appears 4 units above the box, at (13.5, 1). The box stays closed until the key
        // is dragged 0.8 to the right onto it.
        Assert.Equal(new Vector2(13.5f, 1f), (Vector2)Key.position);
        Assert.False(Kit.Active(box.transform, "OpenSprite"));
        Run("down @Beach/Key(Clone)", "move" + At(14.3f, -3f), "up", "wait 0.3");
        Assert.True(Key == null && Kit.Active(box.transform, "OpenSprite") && !Kit.Active(box.transform, "Animation"));
    }

    [Fact]
    public void AnUndugBoxGivesNoKeyNorOpensAndTheKeySinksInTheWater()
    {
        StartGame();
        GameObject undug = Box("Undug", 10.5f), box = Box("Box", 13.5f);
        Puffer();
        Run("down @Beach/Box", "up", "down @Beach/Box", "up");
        // A puffer on the undug box spawns nothing. A key from the dug box dropped on the undug
        // one is not used up and opens nothing.
        Run("down @Beach/Puffer", "move @Beach/Undug", "up", "wait 0.5");
        Assert.Null(Key);
        Run("down @Beach/Puffer", "move @Beach/Box", "up");
        Run("down @Beach/Key(Clone)", "move" + At(11.3f, -3f), "up", "wait 0.3");
        Assert.True(Key != null && !Kit.Active(undug.transform, "OpenSprite"));
        // With the camera moved to x 18, the key dropped at 25.5 bobs between -1.5 and -0.9 after
        // a second and rests at -4.5 at its drop x after 5 s.
        Camera.main.transform.position = new Vector3(18f, 0f, -50f);
        Run("down @Beach/Key(Clone)", "move" + At(25.5f, 0f), "up");
        float x = Key.position.x;
        Run("wait 1");
        Assert.InRange(Key.position.y, -1.5f, -0.9f);
        Run("wait 4");
        Assert.Equal(new Vector2(x, -4.5f), (Vector2)Key.position);
        Assert.False(Kit.Active(box.transform, "OpenSprite"));

        // dropped from the sky onto the water, over a seabed, it splashes in and sinks
        GameObject seabed = Scenes.Add(Beach, "Seabed", 30f, -7f, 5f);
        seabed.layer = Scenes.GroundLayer;
        Scenes.Box(seabed, 12f, 2f);
        // Shots is cleared before the drop, so the expected shots are just Drop and then
        // WaterSplash.
        Shots.Clear();
        Run("down @Beach/Key(Clone)", "move" + At(25f, 4f), "up", "wait 2");
        Assert.Equal("Drop WaterSplash", Sounds());
        Assert.Equal(new Vector2(25f, -4.5f), (Vector2)Key.position);
    }
}
