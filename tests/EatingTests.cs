/*
 * Checks how the Boy on the Beach eats props tagged Food, and reads back his face animator, his
 * mouth particle and the sound controller's one-shots. Each test starts past the intro and builds
 * its props at run time. It then drags them to the mouth path with the shared command runner and
 * waits for the game to react. The first test eats a coloured prop and an uncoloured one, and the
 * second covers food taken away, a refusal by one character and the m_Eatable switch. The third
 * eats the food lying on a dish held to the mouth.
 */
using UnityEngine;
using Xunit;

public class EatingTests : GameTest
{
    static Juingong Boy { get { return Get<Juingong>("Beach/Boy"); } }

    /// <summary>
    /// Compares the state playing on layer 0 of m_EmotionsPlayer with the given state name, such as
    /// "Open" while food is held at the mouth.
    /// </summary>
    static bool Shows(string expression) { return Boy.m_EmotionsPlayer.GetCurrentAnimatorStateInfo(0).IsName(expression); }

    [Fact]
    public void FoodReleasedAtTheMouthIsEatenWithParticlesOfItsColour()
    {
        StartGame();
        ArmsUpMount apple = Kit.Prop<ArmsUpMount>("Apple", 10f, "Food");
        Color red = new Color(1f, 0f, 0f);
        // The mouth particle's start colour is expected to come from this ObjectColor, so red is
        // asserted after eating.
        apple.gameObject.AddComponent<ObjectColor>().m_Color = red;
        Run("wait 0.1", "down @Beach/Apple", "move " + Kit.Mouth);
        Assert.True(Shows("Open"));
        Run("up", "wait 0.5");
        // Unity's == treats a destroyed object as null, so this checks that the apple was
        // consumed.
        Assert.True(apple == null);
        Assert.True(Shows("Eat"));
        Assert.True(Boy.m_MouthParticle.isPlaying);
        Assert.Equal(red, Boy.m_MouthParticle.startColor);
        Assert.Contains("EatB", Sounds());

        // The bun gets no ObjectColor, so the particle is expected to change to the fixed colour
        // asserted below instead of keeping the apple's red.
        ArmsUpMount bun = Kit.Prop<ArmsUpMount>("Bun", 10f, "Food");
        Run("wait 1", "down @Beach/Bun", "move " + Kit.Mouth, "up", "wait 0.5");
        Assert.True(bun == null);
        Assert.Equal(new Color(0.4941176f, 0.4117647f, 0.1411765f), Boy.m_MouthParticle.startColor);
    }

    [Fact]
    public void FoodTakenAwayOrRefusedIsNotEatenAndARefusalMakesTheCharacterMad()
    {
        StartGame();
        ArmsUpMount apple = Kit.Prop<ArmsUpMount>("Apple", 10f, "Food");
        ArmsUpMount pepper = Kit.Prop<ArmsUpMount>("Pepper", 13f, "Food");
        CanEatFood rule = pepper.gameObject.AddComponent<CanEatFood>();
        rule.m_CharactersWontEat.Add(Boy);
        Run("wait 0.1", "down @Beach/Apple", "move " + Kit.Mouth, "move" + At(10f, 0f), "up", "wait 1");
        Assert.True(apple != null);
        Assert.True(Shows("Neutral"));

        // Substring(1) drops the leading @ from the command path; the screen point of the mouth
        // collider's centre is then used for a direct pointer press.
        Vector3 mouth = Camera.main.WorldToScreenPoint(Program.Find(Kit.Mouth.Substring(1)).GetComponent<Collider2D>().bounds.center);
        Run("down @Beach/Pepper");
        // The pointer is put straight on the mouth with the button held, and the refusal face must
        // show within 0.03 seconds.
        Input.SetMouse(new Vector3(mouth.x, mouth.y, 0f), true);
        Run("wait 0.03");
        Assert.True(Shows("Mad"));
        Run("up", "wait 1");
        Assert.True(pepper != null);
        Assert.Equal(-2f, pepper.transform.position.y, 3);

        rule.m_CharactersWontEat.Clear();
        rule.m_Eatable = false;
        Run("down @Beach/Pepper", "move " + Kit.Mouth, "up", "wait 1");
        Assert.True(pepper != null);
        rule.m_Eatable = true;
        Run("down @Beach/Pepper", "move " + Kit.Mouth, "up", "wait 1");
        Assert.True(pepper == null);
    }

    [Fact]
    public void TheFoodOnAHeldDishIsEatenAndTheDishGoesBack()
    {
        StartGame();
        GameObject plate = Kit.Piece(Beach, "Plate", 10f, -3f, 1f, 0.3f);
        plate.tag = "Food";
        plate.AddComponent<Dishes>().m_Type = MountType.Hat;
        plate.AddComponent<Rigidbody2D>();
        plate.AddComponent<DishesHolder>();
        plate.AddComponent<ObjectColor>().m_Color = Color.blue;
        GameObject pie = Scenes.Sprite(Scenes.Add(plate.transform, "foods").transform, "Pie");
        Run("wait 0.1", "down @Beach/Plate", "move " + Kit.Mouth, "up", "wait 0.2");
        Assert.True(pie == null);
        Assert.Contains("EatA", Sounds());
        Run("wait 0.3");
        Assert.True(plate.transform.position == new Vector3(10f, -3f, -8f));
        Assert.True(Shows("Eat"));
        Assert.Equal(Color.blue, Boy.m_MouthParticle.startColor);
    }
}
