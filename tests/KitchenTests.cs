/*
 * Checks kitchen and restaurant props: ice cream cones and sticks, burger and hot dog holders,
 * dishes with a washer and a trash bin, trays and fruit creators with their limiters, sauces for
 * stick bread and a topping tool. Each test builds its pieces at run time on the Beach under the
 * components being tested. It drags or taps them with the command runner. It then reads back which
 * children show, which sprite is set, where the pieces sit and which sounds played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests : GameTest
{
    // A piece that snaps or sticks when released, with an ArmsUpMount behind it to drag it.
    static GameObject Piece<T>(string name, float x, float w = 0.6f, float h = 0.5f) where T : BaneungMulchae
    {
        GameObject go = Kit.Piece(Beach, name, x, -3f, w, h);
        go.AddComponent<T>();
        go.AddComponent<ArmsUpMount>();
        return go;
    }

    /// <summary>
    /// Turns each named child into o when active and - when not, in the order given, so "--o--" for
    /// the cone parts means only part 2 shows.
    /// </summary>
    static string Shown(Transform t, params string[] children) { return string.Concat(children.Select(c => Kit.Active(t, c) ? "o" : "-")); }

    static string Sprite(Component c) { return c.GetComponent<SpriteRenderer>().sprite.name; }

    [Fact]
    public void AConeGetsTwoScoopsAtMostAndSprinklesAStickSticksInAndThePickerEmpties()
    {
        StartGame();
        Transform counter = Scenes.Add(Beach, "Counter", 10f, 0f, -8f).transform;
        foreach (string name in new[] { "Pink", "Plain", "Sprinkle" })
        {
            // Holders sit 2 apart by child index: Pink at counter x 0, Plain at 2 and Sprinkle at
            // 4, which is world x 10, 12 and 14.
            GameObject h = Scenes.Add(counter, name, counter.childCount * 2f, -1f);
            Scenes.Box(h, 0.8f, 0.8f, true);
            h.AddComponent<Rigidbody2D>();
            SnapperHolder holder = name == "Sprinkle" ? (SnapperHolder)h.AddComponent<CornIceCreamFrinkle>() : h.AddComponent<CornIceCreamHolder>();
            holder.m_SnapTags.Add("Cone");
        }
        counter.Find("Pink").GetComponent<CornIceCreamHolder>().isPink = true;
        GameObject cone = Kit.Prop<ArmsUpMount>("Cone", 8f, "Cone").gameObject;
        BoxCollider2D top = Scenes.Box(cone, 0.4f, 0.4f, true, 0.6f);
        cone.AddComponent<Snapper>();
        cone.AddComponent<IceCream>();
        string[] parts = { "0", "1", "2", "3", "Frinkle" };
        foreach (string n in parts) Scenes.Sprite(cone.transform, n, 0f, 0.8f).SetActive(false);
        Run("wait 0.1", "down @Beach/Cone", "move @Beach/Counter/Pink", "up", "wait 0.5");
        Assert.Equal("--o--", Shown(cone.transform, parts));
        // The cone is moved to Plain and released, then tapped once more there; the second scoop
        // shows part 1, and the extra tap adds no third scoop.
        Run("down @Beach/Counter/Pink/Cone", "move @Beach/Counter/Plain", "up", "wait 0.5", "down @Beach/Counter/Plain/Cone", "up", "wait 0.5");
        Assert.Equal("-oo--", Shown(cone.transform, parts));
        // With two scoops, the cone's top box grows from 0.4 to 1.6 high.
        Assert.Equal(1.6f, top.size.y, 3);
        Run("down @Beach/Counter/Plain/Cone", "move @Beach/Counter/Sprinkle", "up", "wait 0.5");
        Assert.Equal("-oo-o", Shown(cone.transform, parts));

        GameObject stick = Kit.Piece(Beach, "Stick", 15f, -3f, 0.2f, 0.6f);
        stick.AddComponent<IceCreamStick>().m_UseGravity = false;
        stick.AddComponent<ArmsUpMount>();
        // World points above the cone at 15,3 and on its top at 14,0.4; the cone now sits in the
        // Sprinkle holder at world x 14.
        string above = "move" + At(15f, 3f), onIt = "move" + At(14f, 0.4f);
        // Passing over the cone and leaving again before release is expected not to stick it in,
        // and the stick ends at y -2 on the Beach.
        Run("wait 0.1", "down @Beach/Stick", above, onIt, above, "up", "wait 1");
        Assert.Same(Beach, stick.transform.parent);
        Assert.Equal(-2f, stick.transform.position.y, 3);
        Run("down @Beach/Stick", above, onIt, "up", "wait 1");
        Assert.Same(cone.transform, stick.transform.parent);
        // The stick is tilted by 50 degrees in either direction, which reads as 50 or 310 after
        // rounding.
        Assert.Contains(System.Math.Round(stick.transform.localEulerAngles.z), new[] { 50.0, 310.0 });
        Assert.False(stick.GetComponent<Collider2D>().enabled);

        Transform picker = Scenes.Add(Beach, "Picker").transform;
        Scenes.Sprite(picker, "a");
        Scenes.Sprite(picker, "b");
        picker.gameObject.AddComponent<IceCreamCornPicker>();
        Run("wait 0.1", "press Beach/Picker UseCorn");
        Assert.Equal("o-", Shown(picker, "a", "b"));
        // The first press hid b; the second hides a and the third finds nothing left to hide, so
        // both stay hidden.
        Run("press Beach/Picker UseCorn", "press Beach/Picker UseCorn");
        Assert.Equal("--", Shown(picker, "a", "b"));
    }

    [Fact]
    public void IngredientsStackOnABunOrAHotDogWithTheirSpacingAndTheBurgerCupShowsItsSprites()
    {
        StartGame();
        BurgerHolder[] holders = new[] { "Bun", "Dog" }.Select(name =>
        {
            // Bun at x 10 and Dog at x 14, each 1 wide and 0.4 high, with isHotdog set only on the
            // Dog.
            GameObject go = Piece<BurgerHolder>(name, name == "Bun" ? 10f : 14f, 1f, 0.4f);
            go.GetComponent<BurgerHolder>().isHotdog = name == "Dog";
            Scenes.Add(go.transform, "childHolder");
            Scenes.Sprite(Scenes.Add(go.transform, "spriteImg").transform, "A").transform.parent.gameObject.SetActive(false);
            return go.GetComponent<BurgerHolder>();
        }).ToArray();
        string[] food = { "Meat", "Cheese", "Sausage", "Onion", "Lettuce" };
        float[] at = { 7.5f, 8.5f, 12f, 13f, 4.5f };
        for (int i = 0; i < food.Length; i++) Piece<BurgerSnapper>(food[i], at[i]);
        Run("wait 0.1");
        // Meat and Cheese go on the Bun and Sausage and Onion on the Dog, with no waits between
        // the drags.
        for (int i = 0; i < 4; i++) Run("down @Beach/" + food[i], "move @Beach/" + (i < 2 ? "Bun" : "Dog"), "up");
        // Lettuce is released at its own spot, away from both holders, and must stay a Beach
        // child.
        Run("down @Beach/Lettuce", "move" + At(4.5f, 0f), "up", "wait 1");
        Transform bun = holders[0].childHolder, dog = holders[1].childHolder;
        // The bun stacks at 0.5 then 0.75, a step of 0.25; the hot dog stacks at 0.5 then 0.57, a
        // step of 0.07.
        Assert.Equal(new[] { 0.5f, 0.75f }, bun.Cast<Transform>().Select(t => (float)System.Math.Round(t.localPosition.y, 3)));
        Assert.Equal(new[] { 0.5f, 0.57f }, dog.Cast<Transform>().Select(t => (float)System.Math.Round(t.localPosition.y, 3)));
        // With two ingredients the bun's box is expected to reach 1.2 high from 0.4, its own
        // renderer turns off and its spriteImg child shows.
        Assert.Equal(1.2f, holders[0].GetComponent<BoxCollider2D>().size.y, 3);
        Assert.False(holders[0].GetComponent<SpriteRenderer>().enabled);
        Assert.True(Kit.Active(holders[0].transform, "spriteImg"));
        Assert.Same(Beach, Program.Find("Beach/Lettuce").parent);

        GameObject cup = Kit.Piece(Beach, "Fries", 16f, -0.5f);
        BurgerCup fries = cup.AddComponent<BurgerCup>();
        Transform look = Scenes.Add(cup.transform, "spriteImg").transform;
        Scenes.Sprite(look, "A").SetActive(false);
        Scenes.Sprite(look, "B").SetActive(false);
        // A single tap on the cup shows sprite A; EatFinished then swaps it to B.
        Run("down @Beach/Fries", "up");
        Assert.False(cup.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("o-", Shown(look, "A", "B"));
        fries.EatFinished();
        Assert.Equal("-o", Shown(look, "A", "B"));
    }

    [Fact]
    public void FoodGoesOntoADishAndTheDishwasherAndTheTrashRemoveWhatTheyGetAfterTwoSeconds()
    {
        StartGame();
        GameObject plate = Kit.Piece(Beach, "Plate", 10f, -3f, 1f, 0.3f);
        plate.AddComponent<Dishes>();
        plate.AddComponent<Rigidbody2D>();
        plate.AddComponent<DishesHolder>();
        Transform foods = Scenes.Add(plate.transform, "foods").transform;
        GameObject pie = Piece<DishesSnapper>("Pie", 12f), nut = Piece<DishesSnapper>("Nut", 4.5f);
        GameObject washer = Kit.Piece(Beach, "Washer", 14f, -3f, 2f, 1f);
        washer.AddComponent<Rigidbody2D>();
        washer.AddComponent<DishingMachine>();
        Scenes.Sprite(washer.transform, "dishingMachineTrail");
        Run("wait 0.1", "down @Beach/Pie", "move @Beach/Plate", "up", "down @Beach/Nut", "move" + At(4.5f, 0f), "up", "wait 1");
        Assert.Same(foods, pie.transform.parent);
        // The plate is at z -8, so the pie is expected at the plate's x and y, 0.1 lower in z.
        Assert.True(pie.transform.position == new Vector3(10f, -3f, -8.1f));
        Assert.Same(Beach, nut.transform.parent);

        Run("down @Beach/Plate", "move @Beach/Washer", "up");
        float x = plate.transform.position.x;
        Run("wait 1");
        // Within a second in the washer, the plate is carried more than 1.5 to the right.
        Assert.True(plate.transform.position.x > x + 1.5f);
        Assert.Contains("Dishing", Sounds());
        Run("wait 1");
        // After two seconds in all, the plate and the pie on it are both destroyed.
        Assert.True(plate == null && pie == null);

        // Trashing is called directly, with no drag; removal is expected between 1.9 and 2.1
        // seconds later.
        Scenes.Button<Trash>(Beach, "Bin", 8f, -2.5f).Trashing(nut);
        Run("wait 1.9");
        Assert.True(nut != null);
        Run("wait 0.2");
        Assert.True(nut == null);
        Assert.EndsWith("Trash", Sounds());
    }

    [Fact]
    public void TapsOnATrayGiveLoosePiecesWhileItLastsAndACreatorsLimiterKeepsTheNewestCopies()
    {
        StartGame();
        Transform tray = Scenes.Add(Beach, "Tray", 12f, 0f, -8f).transform;
        tray.gameObject.AddComponent<RestaurantFoodLimiter>();
        Transform shown = Scenes.Add(tray, "Shown").transform, items = Scenes.Add(tray, "Items").transform;
        Scenes.Sprite(shown, "a");
        Scenes.Sprite(shown, "b");
        GameObject donut = Kit.Piece(items, "Donut", 0f, 0f);
        donut.AddComponent<JungryuckMulchae>().m_UseGravity = false;
        donut.AddComponent<RestaurantFoodGenerator>();
        Run("wait 0.1");
        // Each tap lands at world 12,0.25, on the donut, which sits at the tray's position.
        for (int i = 0; i < 3; i++) Run("down" + At(12f, 0.25f), "up", "wait 1");
        Assert.Equal("--", Shown(shown, "a", "b"));
        // After three taps both Shown sprites are hidden and Items holds three children: two shown
        // and fallen to y -2, and one hidden at y 0.
        Assert.Equal(new[] { true, true, false }, items.Cast<Transform>().Select(t => t.GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(new[] { -2f, -2f, 0f }, items.Cast<Transform>().Select(t => (float)System.Math.Round(t.position.y, 3)));

        Transform basket = Scenes.Add(Beach, "Basket", 9f, 0f, -8f).transform;
        ObjectInstanceLimiter limiter = basket.gameObject.AddComponent<ObjectInstanceLimiter>();
        limiter.m_MaxCount = 2;
        GameObject orange = Kit.Piece(basket, "Orange", 0f, 0f, 0.4f, 0.4f);
        orange.AddComponent<JungryuckMulchae>().m_UseGravity = false;
        orange.AddComponent<ObjectInstanceCreator>();
        Run("wait 0.1", "down" + At(9f, 0.2f), "up", "wait 1");
        // The first tap leaves the original orange as the only list entry and adds one child to
        // the basket, which makes two.
        Assert.Equal(new[] { orange }, limiter.m_FruitList);
        Assert.Equal(2, basket.childCount);
        Run("down" + At(9f, 0.2f), "up", "wait 1", "down" + At(9f, 0.2f), "up", "wait 1");
        // Two more taps go past the limit of 2: the original orange is destroyed, two shown copies
        // stay listed and the basket holds three children.
        Assert.True(orange == null);
        Assert.Equal(2, limiter.m_FruitList.Count(g => g != null && g.GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(3, basket.childCount);
    }

    [Fact]
    public void AStickBreadTakesItsSauceAndAToppingToolTopsTheDessertUnderItsPoint()
    {
        StartGame();
        foreach (string name in new[] { "Choco", "Butter" })
        {
            GameObject sauce = Scenes.Sprite(Beach, name, name == "Choco" ? 12f : 14f, -2.5f, -8f);
            Scenes.Box(sauce, 0.8f, 0.4f);
            sauce.AddComponent<StickBreadSauce>().butter = name == "Butter";
        }
        StickBread bread = Kit.Prop<JungryuckMulchae>("Bread", 10f).gameObject.AddComponent<StickBread>();
        bread.choco = new Sprite { name = "choco" };
        bread.butter = new Sprite { name = "butter" };
        Run("wait 0.1", "down @Beach/Bread", "move" + At(10f, 0f), "up", "wait 1");
        Assert.Equal("Bread", Sprite(bread));
        Run("down @Beach/Bread", "move @Beach/Choco", "up", "wait 1");
        Assert.Equal("choco", Sprite(bread));
        Run("down @Beach/Bread", "move @Beach/Butter", "up", "wait 1");
        Assert.Equal("butter", Sprite(bread));

        GameObject cake = Scenes.Sprite(Beach, "Cake", 4.5f, -2.5f, -8f);
        Scenes.Box(cake, 1f, 0.6f);
        PillingDessert dessert = cake.AddComponent<PillingDessert>();
        dessert.strawBerry = new Sprite { name = "strawberry" };
        dessert.orange = new Sprite { name = "orange" };
        JungryuckMulchae tongs = Kit.Prop<JungryuckMulchae>("Tongs", 8f);
        PillingJumoney tool = tongs.gameObject.AddComponent<PillingJumoney>();
        Scenes.Add(tongs.transform, "point", 0f, 0.9f);
        // Held at world 5.1,-2.95 beside the cake, the tongs are expected to tilt to between 35
        // and 40 degrees.
        Run("wait 0.1", "down @Beach/Tongs", "move" + At(5.1f, -2.95f), "wait 0.5");
        Assert.InRange(tongs.transform.localEulerAngles.z, 35f, 40f);
        Run("up", "wait 1");
        Assert.Equal("strawberry", Sprite(dessert));
        tool.orange = true;
        // With orange set, releasing away from the cake at 10,0 must leave the strawberry topping.
        Run("down @Beach/Tongs", "move" + At(10f, 0f), "wait 0.5", "up", "wait 1");
        Assert.Equal("strawberry", Sprite(dessert));
        Run("down @Beach/Tongs", "move" + At(5.1f, -2.95f), "wait 0.5", "up");
        Assert.Equal("orange", Sprite(dessert));
    }
}
