/*
 * Checks an easel built on the Beach: a colour button sets the colour, and a drag across the paper
 * leaves close-set dots of it, with none added outside the easel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrawingTests : GameTest
{
    static void Drag(float from, float to, float y)
    {
        // World points become whole screen pixels through the main camera for the down, move and
        // up commands.
        Vector3 a = Camera.main.WorldToScreenPoint(new Vector3(from, y, 0f)), b = Camera.main.WorldToScreenPoint(new Vector3(to, y, 0f));
        Run("down " + (int)a.x + " " + (int)a.y, "move " + (int)b.x + " " + (int)b.y, "up");
    }

    [Fact]
    public void AColourButtonSetsTheColourAndADragOverThePaperLeavesJoinedDotsOfIt()
    {
        StartGame();
        DrawEasel easel = Scenes.Button<DrawEasel>(Program.Find("Beach"), "Easel", 11f, 0f);
        easel.GetComponent<BoxCollider2D>().size = new Vector2(4f, 3f);
        Transform paper = Scenes.Add(easel.transform, "paper").transform;
        easel.linePoint = Scenes.Sprite(Program.Find("Game/GameManager/Prefabs"), "Dot");
        Transform colours = Scenes.Add(easel.transform, "Colours").transform;
        Scenes.Button<EaselSelectColor>(colours, "Yellow", -1f, -2f).curColor = Color.yellow;
        Scenes.Button<EaselSelectColor>(colours, "Blue", 1f, -2f).curColor = Color.blue;

        Run("wait 0.1", "down @Beach/Easel/Colours/Yellow", "up");
        Drag(10f, 12f, 0f);
        SpriteRenderer[] yellow = paper.GetComponentsInChildren<SpriteRenderer>();
        // More than 50 dots from about x 10 to 12, none further than 0.05 apart, make a joined
        // line.
        Assert.True(yellow.Length > 50 && yellow.All(d => d.color == Color.yellow));
        float[] xs = yellow.Select(d => d.transform.position.x).OrderBy(x => x).ToArray();
        Assert.True(xs[0] < 10.3f && xs[xs.Length - 1] > 11.9f);
        Assert.True(xs.Zip(xs.Skip(1), (a, b) => b - a).Max() < 0.05f);

        Run("down @Beach/Easel/Colours/Blue", "up");
        Drag(10f, 12f, 1f);
        SpriteRenderer[] dots = paper.GetComponentsInChildren<SpriteRenderer>();
        Assert.True(dots.Except(yellow).All(d => d.color == Color.blue && Mathf.Abs(d.transform.position.y - 1f) < 0.01f));
        // The earlier yellow dots stay and over 50 blue ones are added at y 1.
        Assert.True(dots.Length > yellow.Length + 50);

        // Height 3 is above the 3-unit-tall collider centred at 0, so no dot is added.
        Drag(14f, 16f, 3f);
        Assert.Equal(dots.Length, paper.GetComponentsInChildren<SpriteRenderer>().Length);
    }
}
