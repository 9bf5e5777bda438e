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
