// The start: does the host's part for the Unity stand-in. It makes the input asset, registers
// the scenes, loads the main menu and turns typed commands into input and frames.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Drives the game from typed lines. start builds an input asset with four mouse-bound actions,
/// registers three scenes and loads the main menu. Main then passes each line to run until input
/// ends or the game asks to quit. run sets input by binding path and advances the engine by frames,
/// and show prints the object tree. start must come before run, since input is null until then.
/// </summary>
public static class game
{
    const string leftButton = "<Mouse>/leftButton", rightButton = "<Mouse>/rightButton";
    const string pointer = "<Mouse>/position", motion = "<Mouse>/delta";
    public static InputActionAsset input;

    public static void start()
    {
        // engine.reset comes before the scenes are registered, so that start can build a fresh
        // game each time it is called.
        engine.reset();
        input = new InputActionAsset();
        InputActionMap map = input.AddActionMap("player");
        map.AddAction("interaction", leftButton);
        map.AddAction("mousePosition", pointer);
        map.AddAction("rightClick", rightButton);
        map.AddAction("mouseLook", motion);
        engine.scenes["mainMenu"] = scenes.mainMenu;
        engine.scenes["SampleScene"] = scenes.sampleScene;
        engine.scenes["endGameScene"] = scenes.endGameScene;
        engine.loadScene("mainMenu");
    }

    /// <summary>
    /// One command line: its input, then one frame (or the frames of wait).
    /// </summary>
    public static void run(string line)
    {
        // Repeated spaces give no empty words; an empty line becomes "", which prints the help
        // text and still runs one frame.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (word.Length == 0 ? "" : word[0])
        {
            case "move": input.setValue(pointer, vector(word)); break;
            case "press": input.press(leftButton); break;
            case "release": input.release(leftButton); break;
            case "rpress": input.press(rightButton); break;
            case "rrelease": input.release(rightButton); break;
            // The delta is set for exactly one frame and then zeroed, so the motion is not
            // repeated on later frames; return skips the frame loop.
            case "look":
                input.setValue(motion, vector(word));
                engine.frame();
                input.setValue(motion, Vector2.zero);
                return;
            // At 60 frames a second, "wait 0.1" gives Math.Round(6.0) = 6 frames; a missing
            // argument throws IndexOutOfRangeException, which Main catches.
            case "wait": frames = (int)Math.Round(number(word[1]) * 60); break;
            case "show": show(); break;
            default: Console.WriteLine("commands: move X Y, press, release, rpress, rrelease, look DX DY, wait S, show"); break;
        }
        // Stops early once quit is requested, so no frames run after the game quits.
        for (int i = 0; i < frames && !engine.quitRequested; i++)
        {
            engine.frame();
        }
    }

    static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
    static Vector2 vector(string[] word) => new Vector2(number(word[1]), number(word[2]));

    /// <summary>
    /// The renderer's stand-in: every active object under its parent, with its position.
    /// </summary>
    static void show()
    {
        foreach (GameObject o in engine.objects.FindAll(o => o.transform.parent == null))
        {
            show(o.transform, "");
        }
    }

    static void show(Transform t, string indent)
    {
        // Returning here also skips the children, so an inactive object hides its whole subtree.
        if (!t.gameObject.activeSelf) return;
        Vector3 p = t.position;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} ({2:0.0}, {3:0.0}, {4:0.0})", indent, t.gameObject.name, tidy(p.x), tidy(p.y), tidy(p.z)));
        for (int i = 0; i < t.childCount; i++)
        {
            show(t.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// Rounded to one decimal, without a minus before zero.
    /// </summary>
    static double tidy(float v) => Math.Round(v, 1) + 0.0;

    public static void Main()
    {
        start();
        string line;
        while (!engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            // A malformed number or missing argument only prints a message and reading goes on;
            // any other exception ends Main.
            try
            {
                run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("not a command: " + line);
            }
        }
        // Tells quitting apart from the end of input.
        if (engine.quitRequested)
        {
            Console.WriteLine("application quit");
        }
    }
}
