/*
 * Checks drinks built on the Beach: juice and coffee held at the mouth drain with one Drink sound,
 * a bottle tilts and pours into a cup, a coffee machine opens, pours and uses beans, a bean pack
 * refills it, and a whipping can tops only a full cup. Juice level is the liquid's y scale and
 * coffee level is its local y.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrinksTests : GameTest
{
    /// <summary>
    /// The liquid starts at zero height; the caller gets it back to read and set the level.
    /// </summary>
    static Transform JuiceCup(string name, float x)
    {
        JungryuckMulchae cup = Kit.Prop<JungryuckMulchae>(name, x, "Food");
        cup.gameObject.AddComponent<JuiceCup>();
        GameObject liquid = Scenes.Add(cup.transform, "liquid");
        liquid.transform.localScale = new Vector3(1f, 0f, 1f);
        Scenes.Sprite(liquid.transform, "liquid");
        return liquid.transform;
    }

    /// <summary>
    /// Tagged Coffee, with its liquid at -0.4, the empty level, and its whipping hidden.
    /// </summary>
    static CoffeeCup CoffeeCup(Transform parent, string name, float x, float y)
    {
        GameObject cup = Kit.Piece(parent, name, x, y);
        cup.tag = "Coffee";
        cup.AddComponent<JungryuckMulchae>();
        Scenes.Sprite(cup.transform, "liquid", 0f, -0.4f);
        Scenes.Sprite(cup.transform, "whipping").SetActive(false);
        return cup.AddComponent<CoffeeCup>();
    }

    static float Level(Component cup) { return cup.transform.Find("liquid").localPosition.y; }

    // A coffee machine with its top, three beans, buttons A and B, and a cup in holder A only.
    static CoffeeMachine Machine()
    {
        GameObject machine = Scenes.Add(Beach, "Machine", 12f, 0f, -8f);
        CoffeeMachine m = machine.AddComponent<CoffeeMachine>();
        m.milkCoffee = new Sprite { name = "milk" };
        m.blackCoffee = new Sprite { name = "black" };
        foreach (string holder in new[] { "holderA", "holderB" })
        {
            GameObject h = Scenes.Add(machine.transform, holder, holder == "holderA" ? -1f : 1f, -1f);
            Scenes.Box(h, 0.8f, 0.8f, true);
            h.AddComponent<Rigidbody2D>();
            h.AddComponent<CoffeeHolder>();
        }
        Scenes.Button<CoffeeMachineTop>(machine.transform, "coffeeBeanTop", 0f, 1.5f);
        Transform beans = Scenes.Add(machine.transform, "coffeeBean", 0f, 1.2f).transform;
        for (int i = 0; i < 3; i++) Scenes.Sprite(beans, "bean" + i);
        Scenes.Button<CoffeemachineButton>(machine.transform, "ButtonA", -1f, 0.3f).isA = true;
        Scenes.Button<CoffeemachineButton>(machine.transform, "ButtonB", 1f, 0.3f);
        CoffeeCup(machine.transform.Find("holderA"), "Cup", 0f, -0.3f);
        Run("wait 0.1");
        return m;
    }

    /// <summary>
    /// One letter per bean in child order, o when shown and - when not, so oo- means the last bean
    /// is used.
    /// </summary>
    static string Beans() { return string.Concat(Program.Find("Beach/Machine/coffeeBean").Cast<Transform>().Select(b => b.gameObject.activeSelf ? "o" : "-")); }

    [Fact]
    public void AJuiceOrCoffeeCupHeldAtTheMouthDrainsWithOneDrinkSound()
    {
        StartGame();
        Transform juice = JuiceCup("Juice", 10f);
        juice.localScale = Vector3.one;
        CoffeeCup coffee = CoffeeCup(Beach, "Mug", 13f, -3f);
        Run("wait 0.1");
        // Filled at once so only drinking moves the level.
        coffee.FillUpComplete();
        Run("wait 0.5", "down @Beach/Juice", "move " + Kit.Mouth, "wait 0.3");
        Assert.Equal("Drink", Sounds());
        // After 0.3 s at the mouth the juice is part drunk, between 0.5 and 0.9.
        Assert.InRange(juice.localScale.y, 0.5f, 0.9f);
        Run("up", "wait 1");
        Shots.Clear();
        Run("down @Beach/Mug", "move " + Kit.Mouth, "wait 0.3");
        Assert.Equal("Drink", Sounds());
        Assert.InRange(Level(coffee), -0.35f, 0f);
        Run("wait 2");
        // Empty again at -0.4, to one decimal place.
        Assert.Equal(-0.4f, Level(coffee), 1);
        Run("up");
    }

    [Fact]
    public void ABottleOverACupTiltsPoursAndTintsItAndLevelsAgainAwayFromIt()
    {
        StartGame();
        Transform liquid = JuiceCup("Cup", 10f);
        JungryuckMulchae bottle = Scenes.Prop<JungryuckMulchae>(Beach, "Bottle", 13f, -3f, 0.4f, 1f);
        Color orange = new Color(1f, 0.5f, 0f);
        bottle.gameObject.AddComponent<JuiceBottle>().liquidColor = orange;
        Scenes.Sprite(bottle.transform, "juiceLiquid");
        Run("wait 0.1", "down @Beach/Bottle", "move" + At(10f, -2.3f), "wait 1");
        // Over the cup the bottle leans to 40 degrees and pours.
        Assert.Equal(40f, bottle.transform.localEulerAngles.z, 0);
        Assert.Equal("WaterPouring", Sounds());
        Assert.InRange(liquid.localScale.y, 0.5f, 1f);
        Assert.Equal(orange.ToString(), liquid.Find("liquid").GetComponent<SpriteRenderer>().color.ToString());

        float filled = liquid.localScale.y;
        Run("move" + At(10f, 1f), "wait 1");
        // Away from the cup it stands upright and the level no longer rises.
        Assert.Equal(0f, bottle.transform.localEulerAngles.z, 0);
        Assert.Equal(filled, liquid.localScale.y);
        Run("up");
    }

    [Fact]
    public void TheMachineTopOpensAndClosesAndTheButtonsPourWhileBeansLast()
    {
        StartGame();
        Machine();
        Transform top = Program.Find("Beach/Machine/coffeeBeanTop");
        Run("down @Beach/Machine/coffeeBeanTop", "up", "wait 0.5");
        // The first tap opens the top to 120 degrees and the next shuts it.
        Assert.Equal(120f, top.localEulerAngles.z, 1);
        Run("down @Beach/Machine/coffeeBeanTop", "up", "wait 0.5");
        Assert.Equal(0f, top.localEulerAngles.z, 1);

        CoffeeCup cup = Get<CoffeeCup>("Beach/Machine/holderA/Cup");
        // holderB holds no cup, so ButtonB pours nothing and keeps the beans.
        Run("down @Beach/Machine/ButtonB", "up", "wait 0.5");
        Assert.Equal("ooo", Beans());
        Assert.Equal(-0.4f, Level(cup));
        Run("down @Beach/Machine/ButtonA", "up", "wait 0.5");
        Assert.Equal("oo-", Beans());
        // ButtonA fills the cup to 0.15 with the milk sprite, playing the machine sound and then
        // the pouring.
        Assert.Equal(0.15f, Level(cup), 3);
        Assert.Equal("milk", cup.transform.Find("liquid").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("CoffeeMachine WaterPouring", Sounds());
        Run("down @Beach/Machine/ButtonA", "up", "down @Beach/Machine/ButtonA", "up");
        Assert.Equal("---", Beans());
        Shots.Clear();
        // With no beans left a press plays nothing.
        Run("down @Beach/Machine/ButtonA", "up");
        Assert.Empty(Shots);

        Scenes.Prop<JungryuckMulchae>(Beach, "Pack", 8f, -3f).gameObject.AddComponent<CoffeeBeanPack>();
        // Released away from the top, the pack refills nothing; dropped on the top, it restores
        // all three beans.
        Run("wait 0.1", "down @Beach/Pack", "move" + At(8f, 0f), "up", "wait 0.5");
        Assert.Equal("---", Beans());
        Run("down @Beach/Pack", "move @Beach/Machine/coffeeBeanTop", "up");
        Assert.Equal("ooo", Beans());
        // A cup in holderB gets black coffee from ButtonB for one bean.
        cup = CoffeeCup(Program.Find("Beach/Machine/holderB"), "Cup", 0f, -0.3f);
        Run("down @Beach/Machine/ButtonB", "up");
        Assert.Equal("oo-", Beans());
        Assert.Equal("black", cup.transform.Find("liquid").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TheWhippingCanTopsAFilledCupWithItsCreamButNotAnEmptyOne()
    {
        StartGame();
        CoffeeCup empty = CoffeeCup(Beach, "Mug", 4f, -3f);
        Machine();
        // Fills the cup in holderA, so one cup is full and the mug is empty.
        Run("down @Beach/Machine/ButtonA", "up");
        CoffeeCup full = Get<CoffeeCup>("Beach/Machine/holderA/Cup");
        Color cream = new Color(1f, 1f, 0.5f);
        Scenes.Prop<JungryuckMulchae>(Beach, "Can", 8f, -3f, 0.3f, 0.8f).gameObject.AddComponent<CoffeeWhipping>().color = cream;
        Shots.Clear();
        Run("wait 0.1", "down @Beach/Can", "move" + At(4f, -2.45f), "wait 0.3");
        // Over the empty mug no cream appears.
        Assert.False(Kit.Active(empty.transform, "whipping"));
        Run("move" + At(8f, 1f), "wait 1");
        // Away from the cups the can stands upright.
        Assert.Equal(0f, Get<Transform>("Beach/Can").localEulerAngles.z, 0);
        Run("move" + At(11f, -0.75f), "wait 0.3");
        Assert.True(Kit.Active(full.transform, "whipping"));
        Assert.Equal(cream, full.transform.Find("whipping").GetComponent<SpriteRenderer>().color);
        // Over the full cup the cream shows in the can's colour, with two spray sounds.
        Assert.Equal("Spray Spray", Sounds());
        Run("up");
    }
}
