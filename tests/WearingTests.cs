/*
 * Tests mounting items on the boy: hats and glasses on head triggers, hand items with mirroring
 * and animation layers, a balloon, and an instrument that changes his state and makes nearby
 * characters dance. Worn checks that an item is parented to the given trigger, mounted and free of
 * gravity. OnTheGround checks that it fell back unmounted, with gravity, unit scale and y -2.
 * Items are dragged onto trigger objects whose paths are built from Head and Hands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WearingTests : GameTest
{
    /// <summary>
    /// Both paths end in a slash so trigger names can be appended. Head is trimmed where the head
    /// object itself is needed.
    /// </summary>
    const string Head = "Beach/Boy/Body/Spine1/Spine2/Head/", Hands = "Beach/Boy/Body/Spine1/";

    static void Worn(MountRefactor item, string trigger)
    {
        Assert.Same(Program.Find(trigger), item.transform.parent);
        Assert.True(item.m_IsMounted && !item.m_UseGravity);
    }

    static void OnTheGround(MountRefactor item)
    {
        Assert.False(item.m_IsMounted);
        Assert.True(item.m_UseGravity);
        Assert.Equal(Vector3.one, item.transform.localScale);
        Assert.Equal(-2f, item.transform.position.y, 2);
    }

    [Fact]
    public void AHatIsWornAtItsPlaceGlassesBesideItAndASecondHatReplacesTheFirst()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        // A glasses-type FaceTrigger is added to the head, beside its HatTrigger.
        Scenes.Trigger<JuingongTrigger>(Program.Find(Head.TrimEnd('/')), boy, "FaceTrigger", 0f, -0.004f, 0.006f, MountType.Glasses);
        MountRefactor hat = Get<MountRefactor>("Beach/Hat"), glasses = Kit.Prop<MountRefactor>("Glasses", 9f), cap = Kit.Prop<MountRefactor>("Cap", 11f);
        glasses.m_Type = MountType.Glasses;
        cap.m_Rotation = new Vector3(0f, 0f, 10f);
        // The hat passes over HatTrigger but is released at (960, 800), so it lands on the ground.
        // The trigger that counts is the one under the item at release.
        Run("wait 0.1", "down @Beach/Hat", "move @" + Head + "HatTrigger", "move 960 800", "up", "wait 1");
        OnTheGround(hat);

        Run("down @Beach/Hat", "move @" + Head + "HatTrigger", "up", "wait 1");
        Worn(hat, Head + "HatTrigger");
        Assert.Equal(hat.m_Position, hat.transform.localPosition);
        // Glasses dropped on HatTrigger fall back. Only FaceTrigger takes them, and the hat stays
        // worn.
        Run("down @Beach/Glasses", "move @" + Head + "HatTrigger", "up", "wait 1");
        OnTheGround(glasses);
        Run("down @Beach/Glasses", "move @" + Head + "FaceTrigger", "up", "wait 1");
        Worn(glasses, Head + "FaceTrigger");
        Worn(hat, Head + "HatTrigger");

        // A second hat on the occupied HatTrigger knocks the first one to the ground and takes on
        // its own m_Rotation of 10 degrees about z.
        Run("down @Beach/Cap", "move @" + Head + "HatTrigger", "up", "wait 1");
        Worn(cap, Head + "HatTrigger");
        Assert.Equal(10f, cap.transform.localEulerAngles.z, 3);
        OnTheGround(hat);
        Run("down @" + Head + "HatTrigger/Cap", "move 960 800", "up", "wait 1");
        OnTheGround(cap);
    }

    [Fact]
    public void HandsHoldItemsRaisedMirroredOnTheLeftAndABalloonRisesOnlyOutOfAHand()
    {
        StartGame();
        Animator body = Get<Animator>("Beach/Boy");
        ArmsUpMount ball = Kit.Prop<ArmsUpMount>("Ball", 9f);
        ball.m_Type = MountType.RightHand;
        ball.m_Position = new Vector3(0.002f, 0.001f, -0.002f);
        ball.m_UseMirroring = true;
        ball.m_Rotation = new Vector3(0f, 0f, 20f);
        Dishes dish = Kit.Prop<Dishes>("Dish", 11f);
        dish.m_Type = MountType.RightHand;
        ArmsUpMount balloon = Kit.Prop<ArmsUpMount>("Balloon", 13f);
        balloon.m_Type = MountType.RightHand;
        balloon.m_Position = new Vector3(0f, 0.01f, -0.002f);
        balloon.gameObject.AddComponent<Balloon>();
        Game.m_Sounds.GetComponent<AudioSource>().PlayedShots.Clear();
        // The ball in the right hand sits at m_Position with z at 20 degrees, sets animator layer
        // 4 to weight 1, and plays Pick and then ToddlerLaughA.
        Run("wait 0.1", "down @Beach/Ball", "move @" + Hands + "RightHand", "up", "wait 1");
        Worn(ball, Hands + "RightHand");
        Assert.Equal(ball.m_Position, ball.transform.localPosition);
        Assert.Equal(20f, ball.transform.localEulerAngles.z, 3);
        Assert.Equal(1f, body.GetLayerWeight(4));
        Assert.Equal(new[] { "Pick", "ToddlerLaughA" }, Game.m_Sounds.GetComponent<AudioSource>().PlayedShots.Select(c => c.name));

        // Mirrored into the left hand, the ball's x position flips to -0.002 and its 20 degree
        // rotation becomes 340, that is -20. Layer 4 drops to 0 and layer 5 goes to 1.
        Run("down @" + Hands + "RightHand/Ball", "move @" + Hands + "LeftHand", "up", "wait 1");
        Worn(ball, Hands + "LeftHand");
        Assert.Equal(new Vector3(-0.002f, 0.001f, -0.002f), ball.transform.localPosition);
        Assert.Equal(340f, ball.transform.localEulerAngles.z, 3);
        Assert.Equal(0f, body.GetLayerWeight(4));
        Assert.Equal(1f, body.GetLayerWeight(5));

        // A dish held in the hand has its Collider2D disabled.
        Run("down @Beach/Dish", "move @" + Hands + "RightHand", "up", "wait 1");
        Worn(dish, Hands + "RightHand");
        Assert.False(dish.GetComponent<Collider2D>().enabled);

        // Putting the balloon in the left hand pushes the ball out onto the ground.
        Run("down @Beach/Balloon", "move @" + Hands + "LeftHand", "up", "wait 1");
        Worn(balloon, Hands + "LeftHand");
        OnTheGround(ball);
        // Released after a drag to (960, 500), the free balloon climbs about 1 unit in 1 s.
        // Mounted in a hand, it keeps its height.
        Run("down @" + Hands + "LeftHand/Balloon", "move 960 500", "wait 0.5");
        float y = balloon.transform.position.y;
        Run("up", "wait 1");
        Assert.Equal(y + 1f, balloon.transform.position.y, 1);
        Run("down @Beach/Balloon", "move @" + Hands + "LeftHand", "up", "wait 0.1");
        y = balloon.transform.position.y;
        Run("wait 1");
        Worn(balloon, Hands + "LeftHand");
        Assert.Equal(y, balloon.transform.position.y);
    }

    [Fact]
    public void AnInstrumentPosesItsPlayerPlaysAndMakesNearCharactersDanceUntilTakenOff()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        // Near, at x 8.5, is expected to start dancing when the guitar is played, and Far, at 12,
        // is not.
        Animator near = Scenes.Character(Program.Find("Beach"), "Near", 8.5f, -3f, 0).GetComponent<Animator>();
        Animator far = Scenes.Character(Program.Find("Beach"), "Far", 12f, -3f, 0).GetComponent<Animator>();
        InstrumentMount guitar = Kit.Prop<InstrumentMount>("Guitar", 3.8f);
        guitar.m_Type = MountType.Instrument;
        guitar.m_Position = new Vector3(0.002f, 0.001f, -0.002f);
        guitar.m_AnimationName = "Guitar";
        AudioSource music = guitar.gameObject.AddComponent<AudioSource>();
        guitar.m_MusicSound = Scenes.Clip("Song", 5f);
        ParticleSystem notes = Scenes.Add(guitar.transform, "Notes").AddComponent<ParticleSystem>();
        Run("wait 0.1", "down @Beach/Guitar", "move @Beach/Boy/Body/BodyTrigger", "up", "wait 1");
        Worn(guitar, "Beach/Boy/Body/BodyTrigger");
        Assert.True(boy.GetComponent<Animator>().GetBool("Guitar"));
        Assert.Equal(StateTypes.Guitar, boy.curStateTypes);
        Assert.True(music.isPlaying && music.loop && notes.isPlaying);
        Assert.Equal("Song", music.clip.name);
        Assert.True(near.GetBool("Dance"));
        Assert.False(far.GetBool("Dance"));
        // Dragging Near away to (1800, 500) stops its dancing.
        Run("down @Beach/Near", "move 1800 500", "wait 0.1", "up", "wait 0.5");
        Assert.False(near.GetBool("Dance"));

        // Taking the guitar off clears the Guitar bool, returns the boy to Idle, and stops both
        // the music and the notes.
        Run("down @Beach/Boy/Body/BodyTrigger/Guitar", "move 300 700", "up", "wait 1");
        Assert.False(guitar.m_IsMounted);
        Assert.False(boy.GetComponent<Animator>().GetBool("Guitar"));
        Assert.Equal(StateTypes.Idle, boy.curStateTypes);
        Assert.False(music.isPlaying || notes.isPlaying);
    }
}
