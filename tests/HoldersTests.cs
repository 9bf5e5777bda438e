/*
 * Checks holders that snap props and characters into place: cups and mugs by tag or name, seats
 * that pose and lock a character, a boat with three kinds of passenger, a board that outlasts a
 * level change and sand pieces that stack. Each test places a holder and props on the Beach and
 * drags with down, move and up commands. Snapped then asserts the piece is parented to the holder
 * with gravity and ordering off. Dropped asserts that taking it out puts it back on the Beach with
 * both restored.
 */
using UnityEngine;
using Xunit;

public class HoldersTests : GameTest
{
    static void Near(Vector3 expected, Vector3 actual)
    {
        // Allows 0.001 world units of error and reports the actual vector when it fails.
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, actual.ToString());
    }

    static void Snapped(Component c, SnapperHolder holder)
    {
        Assert.Same(holder.transform, c.transform.parent);
        Assert.Same(c.GetComponent<Snapper>(), holder.m_SnapObject);
        Assert.False(c.GetComponent<JungryuckMulchae>().m_UseGravity || c.GetComponent<SunserMulchae>().m_CanOrder);
    }

    static void Dropped(Component c, string path)
    {
        // Drags the piece to screen point 500,700, away from the holders, and waits a second; y -2
        // is where a prop placed at y -3 is expected to come to rest.
        Run("down @" + path, "move 500 700", "wait 0.1", "up", "wait 1");
        Assert.Same(Program.Find("Beach"), c.transform.parent);
        Assert.True(c.GetComponent<JungryuckMulchae>().m_UseGravity && c.GetComponent<SunserMulchae>().m_CanOrder);
        Assert.Equal(-2f, c.transform.position.y, 2);
    }

    [Fact]
    public void ASnapperOfTheRightTagOrNameSnapsToTheCentreAndDropsWhenTakenOut()
    {
        StartGame();
        CoffeeHolder holder = Scenes.Holder<CoffeeHolder>(Beach, "CupHolder", 11f, -3f, 1.5f, "Coffee");
        JungryuckMulchae cup = Kit.Prop<JungryuckMulchae>("Cup", 13f, "Coffee"), cake = Kit.Prop<JungryuckMulchae>("Cake", 14f, "Food");
        cup.gameObject.AddComponent<Snapper>();
        // Mug2 matches the Coffee tag too, but it only passes over the holder once the cup is in
        // it and is released elsewhere, so the cup must stay.
        Kit.Prop<JungryuckMulchae>("Mug2", 15f, "Coffee").gameObject.AddComponent<Snapper>();
        cake.gameObject.AddComponent<Snapper>();
        SnapperHolder shelf = Scenes.Holder<SnapperHolder>(Beach, "Shelf", 8f, 0f, 1.5f);
        shelf.m_SnapName = "Mug";
        // A preset m_SnapObject on a shelf whose m_SnapName is Mug is expected to be pulled in
        // after a short wait, with no drag.
        shelf.m_SnapObject = Kit.Prop<JungryuckMulchae>("Mug", 2f).gameObject.AddComponent<Snapper>();
        Run("wait 0.5");
        Snapped(shelf.m_SnapObject, shelf);
        Near(new Vector3(0f, 0f, -0.05f), shelf.m_SnapObject.transform.localPosition);
        Run("down @Beach/Cup", "move @Beach/CupHolder", "wait 0.1", "up", "wait 0.5");
        Snapped(cup, holder);
        Near(new Vector3(0f, 0f, -0.05f), cup.transform.localPosition);
        // Cake is tagged Food, which is not among the holder's snap tags, so it stays a Beach
        // child with gravity on.
        Run("down @Beach/Cake", "move @Beach/CupHolder", "wait 0.1", "up", "wait 0.5");
        Assert.Same(Program.Find("Beach"), cake.transform.parent);
        Assert.True(cake.m_UseGravity);
        Run("down @Beach/Mug2", "move @Beach/CupHolder", "move 500 700", "up", "wait 0.5");
        Snapped(cup, holder);
        Assert.True(holder.m_HoldingObject);

        Dropped(cup, "Beach/CupHolder/Cup");
        Assert.False(holder.m_HoldingObject);
        Dropped(shelf.transform.GetChild(0), "Beach/Shelf/Mug");
    }

    [Fact]
    public void ASeatPosesAndLocksItsCharacterAndAnInstrumentSeatFreesItOnAPress()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        Animator body = boy.GetComponent<Animator>();
        // Character is the snap tag, so dragging the Boy onto the mat seats him in the LieOnMat
        // animation, locks it and sets the Sleep expression.
        AnimationSnapper mat = Scenes.Holder<AnimationSnapper>(Beach, "Mat", 11f, -3f, 2f, "Character");
        mat.m_AnimationName = "LieOnMat";
        mat.m_LockAnimation = true;
        mat.m_EmotionName = "Sleep";
        Animator face = boy.m_EmotionsPlayer;
        AnimatingMount surf = Kit.Prop<AnimatingMount>("Surf", 2f);
        surf.gameObject.AddComponent<Snapper>();
        surf.m_Type = MountType.Body;
        surf.m_AnimationName = "Guitar";
        Run("wait 0.1", "down @Beach/Boy", "move @Beach/Mat", "wait 0.1", "up", "wait 0.5");
        Snapped(boy, mat);
        Assert.True(body.GetBool("LieOnMat") && boy.m_LockedAnimation);
        Assert.Equal(StateTypes.LieOnMat, boy.curStateTypes);
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Sleep") && boy.m_SleepParticle.isPlaying);
        Assert.Equal(ExpressionType.Sleep, boy.curStateMotionTypes);
        // While the Boy's animation is locked, a Body mount is expected not to mount, so the
        // Guitar bool stays off.
        Run("down @Beach/Surf", "move @Beach/Mat/Boy/Body/BodyTrigger", "up", "wait 0.5");
        Assert.False(surf.m_IsMounted || body.GetBool("Guitar"));
        // Carries Surf off to screen point 1500,700 so it is not lying on the Boy when he is taken
        // out.
        Run("down @Beach/Surf", "move 1500 700", "up");

        Dropped(boy, "Beach/Mat/Boy");
        Assert.False(body.GetBool("LieOnMat") || boy.m_LockedAnimation);
        Assert.Equal(StateTypes.Idle, boy.curStateTypes);
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Neutral") && !boy.m_SleepParticle.isPlaying);
        Assert.Equal(ExpressionType.Neutral, boy.curStateMotionTypes);

        // The drum sets no emotion name, so the Wow played here is expected to survive the
        // seating.
        face.Play("Wow");
        InstrumentSnapper drum = Scenes.Holder<InstrumentSnapper>(Beach, "Drum", 8f, -3f, 1.5f, "Character");
        drum.m_AnimationName = "SitDownWood";
        drum.m_LockAnimation = true;
        Run("wait 0.1", "down @Beach/Boy", "move @Beach/Drum", "wait 0.1", "up", "wait 0.5");
        Assert.True(body.GetBool("SitDownWood") && boy.m_LockedAnimation && drum.m_HoldingObject);
        Assert.True(face.GetCurrentAnimatorStateInfo(0).IsName("Wow"));
        // A single press on the seated Boy, with no drag, is expected to free him from the
        // instrument seat.
        Run("down @Beach/Drum/Boy");
        Assert.False(body.GetBool("SitDownWood") || boy.m_LockedAnimation || drum.m_HoldingObject);
        Assert.True(boy.m_UseGravity && boy.m_CanOrder);
    }

    [Fact]
    public void ABoatSeatsACharacterARodAndAFish()
    {
        StartGame();
        BoatHolder boat = Scenes.Holder<BoatHolder>(Beach, "Boat", 30f, -2.5f, 6f, "Character", "FishingRod", "Fishes");
        JungryuckMulchae rod = Kit.Prop<JungryuckMulchae>("Rod", 21f, "FishingRod");
        rod.gameObject.AddComponent<Snapper>();
        rod.gameObject.AddComponent<Animator>();
        Scenes.Add(rod.transform, "fishingRodLineBott");
        rod.gameObject.AddComponent<OntheWaterFishingRod>();
        Fishes fish = Kit.Prop<ArmsUpMount>("Fish", 23f, "Fishes").gameObject.AddComponent<Snapper>().gameObject.AddComponent<Fishes>();
        Juingong boy = Get<Juingong>("Beach/Boy");
        Run("wait 0.1", "down @Beach/Boy", "move 1900 500", "wait 2", "move @Beach/Boat", "wait 0.1", "up", "wait 0.5");
        Snapped(boy, boat);
        Near(new Vector3(0f, 1.15f, -0.18f), boy.transform.localPosition);
        Assert.True(boy.GetComponent<Onthewater>().onBoat);
        // Releasing the Boy at screen point 1800,250, off the boat, leaves him Swimming; the rod
        // is then dragged onto the empty boat.
        Run("down @Beach/Boat/Boy", "move 1800 250", "wait 0.1", "up", "down @Beach/Rod", "move @Beach/Boat", "wait 0.1", "up", "wait 0.5");
        Assert.Equal(StateTypes.Swimming, boy.curStateTypes);
        Snapped(rod, boat);
        // The rod sits at an offset of its own, not the Boy's, and is turned to 347.5 degrees,
        // that is -12.5.
        Near(new Vector3(-3.01f, 1.07f, -0.19f), rod.transform.localPosition);
        Assert.Equal(347.5f, rod.transform.localEulerAngles.z, 3);
        Assert.True(rod.GetComponent<OntheWaterFishingRod>().onBoat);
        Run("down @Beach/Boat/Rod", "move 1000 800", "wait 0.1", "up", "down @Beach/Fish", "move @Beach/Boat", "wait 0.1", "up", "wait 0.5");
        Snapped(fish, boat);
        Assert.Equal(1.15f, fish.transform.localPosition.y, 3);
        Assert.True(fish.onBoat);
    }

    static void Trip()
    {
        // Goes to the Restaurant and back, waiting three seconds after each sign press.
        Run("down @Beach/SignToRestaurant", "up", "wait 3", "down @Restaurant/SignToBeach", "up", "wait 3");
    }

    [Fact]
    public void ABoardStandsItsCharacterInTheBoardPoseAgainAfterALevelChangeButNotOnceLeft()
    {
        StartGame();
        Juingong boy = Get<Juingong>("Beach/Boy");
        Animator body = boy.GetComponent<Animator>();
        BoardSnapperHolder board = Scenes.Holder<BoardSnapperHolder>(Beach, "Board", 11f, -3f, 5f, "Character");
        Run("wait 0.1", "down @Beach/Boy", "move @Beach/Board", "wait 0.1", "up", "wait 0.5");
        // The trip happens while the Boy is on the board, so the board pose must be back when the
        // Beach returns.
        Trip();
        Snapped(boy, board);
        Near(new Vector3(-1.82f, -0.19f, 0.85f), boy.transform.localPosition);
        Assert.True(body.GetBool("Board"));
        Assert.Equal(StateTypes.Board, boy.curStateTypes);
        Dropped(boy, "Beach/Board/Boy");
        Assert.False(body.GetBool("Board"));

        Trip();
        // Once the Boy has been taken off, the trip places him under the game's CharInitHolder in
        // Idle, and the Board pose does not come back.
        Assert.Same(Game.CharInitHolder, boy.transform.parent);
        Assert.False(body.GetBool("Board"));
        Assert.Equal(StateTypes.Idle, boy.curStateTypes);
    }

    [Fact]
    public void SandPiecesStackIntoACastle()
    {
        StartGame();
        Scenes.Holder<SandCastleHolder>(Beach, "Castle", 11f, -3f, 1.5f).m_SnapName = "Sand";
        for (int i = 0; i < 2; i++)
        {
            SandArmsUpMount sand = Kit.Prop<SandArmsUpMount>("Sand", 13f + i);
            sand.gameObject.AddComponent<Snapper>();
            Scenes.Box(sand.gameObject, 0.6f, 0.6f, true, 0.3f);
            sand.gameObject.AddComponent<Rigidbody2D>();
            // Each sand piece is also a SandCastleHolder, so the second piece dropped on the
            // castle stacks onto the first and ends at Beach/Castle/Sand/Sand.
            sand.gameObject.AddComponent<SandCastleHolder>().m_SnapName = "Sand";
        }
        Run("wait 0.1", "down @Beach/Sand", "move @Beach/Castle", "wait 0.1", "up", "wait 0.5");
        Run("down @Beach/Sand", "move @Beach/Castle", "wait 0.1", "up", "wait 0.5");
        Transform top = Program.Find("Beach/Castle/Sand/Sand");
        Near(new Vector3(0f, 0.5f, -0.05f), top.localPosition);
        Assert.Equal(0.8f, top.lossyScale.x, 3);
    }
}
