using System;
using System.IO;
using System.Linq;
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
    protected static string run(params string[] lines) => printed(() => Array.ForEach(lines, game.run));

    protected static string printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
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

    protected static T[] inChildren<T>(Transform t) where T : Component
    {
        return Enumerable.Range(0, t.childCount).SelectMany(i => inChildren<T>(t.GetChild(i))).Prepend(t.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    /// <summary>
    /// Drags "play" onto the menu's box, which loads SampleScene.
    /// </summary>
    protected static void toShop() => drag(named("play").position, named("point1").position);

    /// <summary>
    /// Drags the shop's module of that kind onto a wall point; the shop button gives new offers
    /// until one is there.
    /// </summary>
    protected static InterakceBehaviour buy(string kind, int point)
    {
        shopManager shop = find<shopManager>();
        GameObject offer;
        for (int i = 0; (offer = shop.shopModules.Find(m => m.name.StartsWith(kind))) == null && i < 20; i++)
        {
            click(named("shopButton").position);
        }
        drag(offer.transform.position, named("point" + point).position);
        return offer.GetComponent<InterakceBehaviour>();
    }

    /// <summary>
    /// Focuses the floppy and flips the switches that differ from the clue, or one switch twice.
    /// </summary>
    protected static string solveFloppy(InterakceBehaviour m)
    {
        floppyDiskOverAllLogics logic = m.GetComponent<floppyDiskOverAllLogics>();
        string output = click(m.transform.position);
        floppyDiskModule[] wrong = logic.modules.Where((d, i) => d.myState != logic.targetBools[i]).ToArray();
        foreach (floppyDiskModule d in wrong.Length == 0 ? new[] { logic.modules[0], logic.modules[0] } : wrong)
        {
            output += click(d.transform.position);
        }
        return output;
    }

    /// <summary>
    /// Focuses the lock-in and locks each digit of the code when its diode is lit.
    /// </summary>
    protected static string enterCode(InterakceBehaviour m, string code)
    {
        diodeManager cycle = m.GetComponent<diodeManager>();
        string output = click(m.transform.position) + run(at(m.mySolveComponents[0].transform.position));
        foreach (char digit in code)
        {
            for (int i = 0; cycle.currentDiode != digit - '0' && i < 50; i++)
            {
                run("wait 0.1");
            }
            output += run("press", "release");
        }
        return output;
    }

    /// <summary>
    /// Focuses the cassette, holds up or down until the pitch reaches the target, then plays.
    /// </summary>
    protected static string tune(InterakceBehaviour m, float target)
    {
        cassetteModule tape = m.GetComponent<cassetteModule>();
        float seconds = Math.Abs(target - tape.enteredPitch) / tape.pitchSpeed;
        Transform key = m.mySolveComponents[target > tape.enteredPitch ? 0 : 1].transform;
        string output = click(m.transform.position);
        output += run(at(key.position), "press", FormattableString.Invariant($"wait {seconds}"), "release");
        return output + click(m.mySolveComponents[2].transform.position);
    }

    protected static string solve(InterakceBehaviour m)
    {
        if (m.GetComponent<cassetteModule>() != null)
            return tune(m, m.GetComponent<cassetteModule>().Targetpitch);
        if (m.GetComponent<positionLockIn>() != null)
            return enterCode(m, m.GetComponent<positionLockIn>().solution);
        return solveFloppy(m);
    }
}
