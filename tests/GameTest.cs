// Each test starts the game as the example does, from nothing, and drives it with the example's
// commands; it fails when a script threw. The stand-in engine has one world, so tests run one at
// a time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Program.Start();
    }

    public void Dispose()
    {
        Assert.Empty(Host.Errors);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Execute(command);
    }

    // Past the intro: Start pressed, the Beach and the GUI showing.
    protected static void StartGame()
    {
        Run("wait 3.5", "press Intro PushStart", "wait 1");
    }

    protected static T Get<T>(string path)
    {
        return Program.Find(path).GetComponent<T>();
    }

    protected const float HalfWidth = 5f * 1920f / 1080f;

    public static Transform Beach { get { return Program.Find("Beach"); } }

    // The one-shots the game's sound controller played, and their names.
    public static List<AudioClip> Shots { get { return JungangJojulja._Instance.m_Sounds.GetComponent<AudioSource>().PlayedShots; } }

    public static string Sounds() { return string.Join(" ", Shots.Select(s => s.name)); }

    // The screen point of a world point, for "down" and "move".
    public static string At(float x, float y)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f));
        return FormattableString.Invariant($" {p.x} {p.y}");
    }

    protected static JungangJojulja Game { get { return JungangJojulja._Instance; } }
}

// Props built on the Beach level, and a check that a child is showing; shared by the tests.
static class Kit
{
    public const string Mouth = "@Beach/Boy/Body/Spine1/Spine2/Head/Mouth";

    // A sprite with a box standing on its position and a bottom, for the components added next.
    public static GameObject Piece(Transform parent, string name, float x, float y, float w = 0.6f, float h = 0.5f)
    {
        GameObject go = Scenes.Sprite(parent, name, x, y, -8f);
        Scenes.Box(go, w, h, false, h / 2f);
        go.AddComponent<ObjectBottom>();
        return go;
    }

    public static T Prop<T>(string name, float x, string tag = "Untagged") where T : JungryuckMulchae
    {
        T prop = Scenes.Prop<T>(GameTest.Beach, name, x, -3f, 0.6f, 0.5f);
        prop.tag = tag;
        return prop;
    }

    public static bool Active(Transform t, string child) { return t.Find(child).gameObject.activeSelf; }
}
