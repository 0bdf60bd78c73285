using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for each test and drives it with the start's own command lines.
/// </summary>
public abstract class play
{
    protected play()
    {
        UnityEngine.Random.InitState(7);
        game.start();
    }

    /// <summary>
    /// Runs the lines as the start does and returns what they printed.
    /// </summary>
    protected static string run(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
            {
                game.run(line);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static string at(Vector3 p) => FormattableString.Invariant($"move {p.x} {p.y}");
    protected static string drag(Vector3 from, Vector3 to) => run(at(from), "press", at(to), "release");
    protected static string click(Vector3 p) => run(at(p), "press", "release");
    protected static T find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
    protected static Transform named(string name) => GameObject.Find(name).transform;

    /// <summary>
    /// Drags "play" onto the menu's box, which loads SampleScene.
    /// </summary>
    protected static void toShop() => drag(named("play").position, named("point1").position);
}
